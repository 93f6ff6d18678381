/*
 * Spawns each level's enemies at random spawn points and, every frame, checks whether the level is
 * won. Start reads the current level from DataUI and runs a chain of level thresholds that add to
 * one another, placing enemy prefabs at children of the object tagged "enemyPos". Update ends the
 * level by calling GameUI.ins.WinGame once no objects tagged "enemy" or "Enemydunpai" are left.
 */
using System.Collections.Generic;
using UnityEngine;

public class AddEnemy : MonoBehaviour
{
    public GameObject[] enemy;
    public Transform Target;
    public GameObject enemypos;
    public GameObject winGame;
    public static AddEnemy ins;

    /// <summary>
    /// Spawn points, filled in Start from the direct children of the "enemyPos" object; the random
    /// indices below need at least six children.
    /// </summary>
    List<Transform> butArray = new List<Transform>();


    /// <summary>
    /// Ends up holding the value from the highest level threshold that was met; the loops do not
    /// read it.
    /// </summary>
    public int num1 = 3;


    private void Awake()
    {
        ins = this;
    }
    void Start()
    {
		winGame = GameObject.FindGameObjectWithTag("UI");


        enemypos = GameObject.FindGameObjectWithTag("enemyPos");

        foreach (Transform butt in enemypos.transform)
        {
            butArray.Add(butt);
        }



        // The blocks below are separate ifs, not else-ifs, so their spawns add up; for example,
        // level 35 gets 4 of enemy[0] (>5), 2 of enemy[1] (>10) and 2 more of enemy[1] (>30), and
        // num1 ends at 8.
        int level = DataUI.Instance.GetDataLevel();

        
        //第1关 3个小兵
        if (level <= 5)
        {
            num1 = 3;
            for (int i = 1; i <= num1; i++)
            {
                // The integer overload excludes its upper bound, so index is 0 to 5, and two
                // enemies can land on the same point.
                int index = Random.Range(0, 6);
                Target = butArray[index];
                if (enemy.Length > 0)
                    Instantiate(enemy[0], Target.transform.position, Target.transform.rotation);
            }
        }


        if (level > 5 )
        {
            num1 = 4;
            for (int i = 0; i <= 3; i++)
            {
                int index = Random.Range(0, 6);
                Target = butArray[index];
                Instantiate(enemy[0], Target.transform.position, Target.transform.rotation);
            }
        }






        if (level > 10)
        {
            num1 = 6;
            for (int i = 0; i <= 1; i++)
            {
                int index = Random.Range(0, 6);
                Target = butArray[index];
                Instantiate(enemy[1], Target.transform.position, Target.transform.rotation);
            }
        }
        if (level > 30)
        {
            num1 = 8;
            for (int i = 0; i <= 1; i++)
            {
                int index = Random.Range(0, 6);
                Target = butArray[index];
                Instantiate(enemy[1], Target.transform.position, Target.transform.rotation);
            }
        }

        //第60关 增加3个精英小兵 增加3个火炮老兵
        if (level > 60)
        {
            num1 = 14;
            for (int i = 0; i <= 2; i++)
            {
                int index = Random.Range(0, 6);
                Target = butArray[index];
                Instantiate(enemy[1], Target.transform.position, Target.transform.rotation);
                Instantiate(enemy[0], Target.transform.position, Target.transform.rotation);
            }

        }


        if (level > 100)
        {
            // Above level 100 the points are fixed (children 0 to 3), and each point gets one
            // enemy[1] and one enemy[0].
            for (int i = 0; i <= 3; i++)
            {

                Target = butArray[i];
                Instantiate(enemy[1], Target.transform.position, Target.transform.rotation);
                Instantiate(enemy[0], Target.transform.position, Target.transform.rotation);
            }
            
        }

    }
        

    // Update is called once per frame
    void Update()
    {
        //胜利条件

        if (GameObject.FindGameObjectWithTag("enemy") == null && GameObject.FindGameObjectWithTag("Enemydunpai")==null)
        {
            // Win is only triggered while the win panel is hidden and GameUI.ins.re is false,
            // which keeps WinGame from running again on later frames.
            if ( !GameUI.ins.Win.activeSelf && !GameUI.ins.re)
            {
                GameUI.ins.WinGame();

            }
        }
    }
}
