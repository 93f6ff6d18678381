/*
 * Editor-side reading of an .xlsx workbook into Data.Item arrays. ExcelConfig holds the source
 * folder and the Resources folder that SetExcel later loads from. ReadExcel opens the sheet chosen
 * by num, and CreateItemArrayWithExcel turns every row after the first into an item.
 */
using UnityEngine;
using System.IO;
using Excel;
using System.Data;

namespace EditorTool
{
    public class ExcelConfig
    {
        //存放excel表的文件夹路径
        public static readonly string excelsFolderPath = Application.dataPath + "/Excels/";
        //存放生成资源的路径
        public static readonly string assetPath = "Assets/Resources/DataAssets/";
    }

    public class ExcelTool
    {
        //读取excel表生成Item数组
        public static Data.Item[] CreateItemArrayWithExcel(string filePath)
        {
            int columnNum = 0;
            int rowNum = 0;
            DataRowCollection collect = ReadExcel(filePath, ref columnNum, ref rowNum);
            // Row 0 is skipped, so a sheet of 5 rows yields 4 items.
            Data.Item[] array = new Data.Item[rowNum - 1];
            for (int i = 1; i < rowNum; i++)
            {
                Data.Item item = new Data.Item();
                // The first cell must parse as a non-negative integer, or uint.Parse throws.
                // Parsing also normalises the text, so "007" becomes "7".
                item.itemId = uint.Parse(collect[i][0].ToString()).ToString();
                array[i - 1] = item;
            }
            return array;
        }

        private static DataRowCollection ReadExcel(string filePath, ref int columnNum, ref int rowNum)
        {
            FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
            DataSet result = excelReader.AsDataSet();
            stream.Close();
            columnNum = result.Tables[num].Columns.Count;
            rowNum = result.Tables[num].Rows.Count;
            return result.Tables[num].Rows;
        }

        /// <summary>
        /// Sheet index used by ReadExcel; 0 selects the first sheet.
        /// </summary>
        public static int num = 0;
    }
}
