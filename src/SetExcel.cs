/*
 * Lays out a level's map by matching every Transform under this object with an id from a per-level
 * data asset. Id "1" hides the block, and ids "2" to "4" make it a NavMesh obstacle with one of
 * three materials. The level number comes from DataUI and stays in level, where GameUI uses it for
 * analytics and its label. LoadData and SetMap1 do the same job from a StreamingAssets workbook
 * instead of the asset.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using System.IO;
using Excel;
using System.Data;
using Data;
using UnityEngine.SceneManagement;

public class SetExcel : MonoBehaviour {

    public static SetExcel ins;
    public  Transform[]  grandFa;
    public Material meshRender;
    public Material meshRender1;
    public Material meshRender2;
    public Renderer rend;
    private List<string> excelDta = new List<string>();
    public int level;
    // Use this for initialization
    void Awake() {
        ins = this;
    }
    void Start () {
        meshRender = Resources.Load("Map/xiangz1") as Material;
        meshRender1 = Resources.Load("Map/xiangz2") as Material;
        meshRender2 = Resources.Load("Map/xiangz3") as Material;
        // GetComponentsInChildren includes this object's own Transform at index 0, so the map
        // blocks start at index 1, matching loops that begin at 1. The order follows the
        // hierarchy.
        grandFa = gameObject.GetComponentsInChildren<Transform>();
        //加载地图
        SetMapUI();

    }public  void SetMapUI()
    {
        level = DataUI.Instance.GetDataLevel();
        //加载地图
        SetMap(level.ToString());
    }
    public List<string> LoadData()
    {
        FileStream fs = File.Open(Application.streamingAssetsPath + "/Map.xlsx", FileMode.Open, FileAccess.Read);
        IExcelDataReader data = ExcelReaderFactory.CreateOpenXmlReader(fs);
        DataSet dataSet = data.AsDataSet();
        fs.Close();
        // The sheet index equals the level, so level 1 reads the second sheet.
        int columnNum = dataSet.Tables[level].Columns.Count;
        int rowNum = dataSet.Tables[level].Rows.Count;
        for (int i = 1; i < rowNum; i++)
        {
            string cell = null;
            string AllStr = null;
            for (int j = 0; j < columnNum; j++)
            {
                //依次输出每一行每一列单元格的数据
                cell = dataSet.Tables[level].Rows[i][j].ToString();
                // Empty cells are skipped and the rest are concatenated, so cells "2", "", "" give
                // "2". A row with no filled cell stays null and is not added.
                if (cell == string.Empty)
                {
                    continue;
                }
                AllStr += cell;
            }
            if (AllStr != null)
            {
                print(AllStr);
                // excelDta is a field, so each call appends to the results of earlier calls.
                excelDta.Add(AllStr);
            }
        }
        return excelDta;

    }
   
    public void SetMap(string pathName)
    {
        // The path is relative to Resources, matching the folder in ExcelConfig.assetPath.
        // Resources.Load returns null if no asset has this name.
        var itemConfig = Resources.Load<ItemManager>("DataAssets/Item_Level" + pathName);
        // Entry i drives grandFa[i], so grandFa needs at least dataArray.Length entries. Ids other
        // than "1" to "4" leave the block unchanged.
        for (int i = 1; i < itemConfig.dataArray.Length; i++)
            {
                switch (itemConfig.dataArray[i].itemId)
                {
                    case "1":
                        grandFa[i].gameObject.SetActive(false);
                        break;
                    case "2":
                        grandFa[i].GetComponent<NavMeshObstacle>().enabled = true;
                        grandFa[i].GetComponent<Renderer>().sharedMaterial = meshRender;
                        break;
                    case "3":
                        grandFa[i].GetComponent<NavMeshObstacle>().enabled = true;
                        grandFa[i].GetComponent<Renderer>().sharedMaterial = meshRender1;
                        break;
                    case "4":
                        grandFa[i].GetComponent<NavMeshObstacle>().enabled = true;
                        grandFa[i].GetComponent<Renderer>().sharedMaterial = meshRender2;
                        break;
                }          
            }
       
        }

    public void SetMap1()
    {
        // Fixed bound: both excelDta and grandFa need at least 266 entries.
        for (int i = 1; i < 266; i++)
        {
            switch (excelDta[i])
            {
                case "1":
                    grandFa[i].gameObject.SetActive(false);
                    break;
                case "2":
                    grandFa[i].GetComponent<NavMeshObstacle>().enabled = true;
                    grandFa[i].GetComponent<Renderer>().sharedMaterial = meshRender;
                    break;
                case "3":
                    grandFa[i].GetComponent<NavMeshObstacle>().enabled = true;
                    grandFa[i].GetComponent<Renderer>().sharedMaterial = meshRender1;
                    break;
                case "4":
                    grandFa[i].GetComponent<NavMeshObstacle>().enabled = true;
                    grandFa[i].GetComponent<Renderer>().sharedMaterial = meshRender2;
                    break;
            }

        }
    }
}
