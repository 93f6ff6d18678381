/*
 * Runs a level's HUD and end screens: shows coins and kill counts, opens the win and game-over
 * panels, and loads the next "Level"+n scene while raising the saved level in DataUI. Ad calls go
 * through TopOnManager and depend on TopOnHelper's win counter, and TdScenes receives begin,
 * complete and fail events. The re flag pairs WinGame with StartGame: a win sets it, and StartGame
 * clears it three real-time seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public GameObject data;
    public GameObject Win;
    public static GameUI ins;
    public Text levelText;
    public Text CionText;
    public Text CionText1;
    private int numCion;
    public GameObject gameover;
    //需要击杀敌人的数量
    public Text enemyNumtext;
    //击杀数量
    public Text dieEnemyNumText;
    public int DieEnmeyNum;
    public List<Transform> butArray;
    public GameObject player;
    public GameObject playerPos;
    private bool shuaxingjinbi;
    //击杀获得的金币x2
    public GameObject X2;
    public GameObject Cion1;
    public GameObject Cion2;
    public bool re;
    /// <summary>
    /// Holds the next level number minus one. StartGame increments it before loading, and WinGame
    /// resets it to the level just finished.
    /// </summary>
    private int num = 1;
    // Use this for initialization
    void Awake()
    {
        ins = this;
    }
    void Start()
    {
    }


    void Update()
    {
        //每一个敌人进入会显示数量在击杀敌人数量的text上
        if (shuaxingjinbi)
        {
            numCion = DataUI.Instance.GetDataCoin();
            numCion = numCion * 2;
          CionText.text = numCion.ToString();
        }
        if (enemyNumtext != null)
        {
            // Reads AddEnemy.ins.num1 every frame, so an AddEnemy must exist in any scene where
            // this text is assigned.
            enemyNumtext.text = " / " + AddEnemy.ins.num1.ToString();
        }
        if (dieEnemyNumText != null)
        {
            dieEnemyNumText.text = DieEnmeyNum.ToString();            
        }
    }

    IEnumerator set_re()
    {
        yield return new WaitForSecondsRealtime(3);
        re = !re;
    }
    public void StartGame()
    {
        // Hides the banner unless the win count is a multiple of 5 or the banner is closed.
        if ((TopOnHelper.Instance._count % 5 != 0) && !TopOnHelper.banner_close)
        {
            TopOnManager.bannerVisible(false);
        }

        StartCoroutine(set_re());
        Win.SetActive(false);
        //进入每关统计
        num++;
        TdScenes.event_lv(TdScenes.LV_BEGIN, "关卡" + num, string.Empty);
        //重置每关的奖励 为默认1个
        Reward.Coin = 1;
        // LoadScene completes on the next frame, so the save below still runs. For example, after
        // a win on level 3, num is 3, this loads Level4, and the saved level goes from 3 to 4.
        SceneManager.LoadScene("Level" + num);
        //保存玩家关卡
        int level = DataUI.Instance.GetDataLevel();
        level++;
        DataUI.Instance.SaveDataLevel(level);
    }
    public void StartGame1()
    {
        if (!TopOnHelper.banner_close)
        {
            TopOnManager.bannerVisible(false);
        }
        // Replays the saved level as it is, without incrementing it.
        int level = DataUI.Instance.GetDataLevel();
        //进入每关统计
        TdScenes.event_lv(TdScenes.LV_BEGIN, "关卡" + level, string.Empty);        
        SceneManager.LoadScene("Level" + level);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
    //胜利
    public void WinGame()
    {
        // Ignores repeated wins until StartGame's coroutine flips re back.
        if (re) return;
        //通关统计
        TdScenes.event_lv(TdScenes.LV_COMPLET, "关卡" + SetExcel.ins.level, string.Empty);       
        // The counter is pre-incremented: going from 4 to 5 calls showChaping. Any other win shows
        // the bottom banner if it is closed, or otherwise makes it visible.
        if ((++TopOnHelper.Instance._count % 5 == 0) && TopOnHelper.Instance._count != 0)
        {
            TopOnManager.showChaping();
        }else if (TopOnHelper.banner_close)
        {
            TopOnManager.showBanner(TopOnManager.Banner_BOTTOM);
        }
        else { TopOnManager.bannerVisible(true); }
        re = !re;
        Debug.Log(TopOnHelper.Instance._count );
        Win.SetActive(true);
        levelText.text = SetExcel.ins.level.ToString();
       
        {
            num = SetExcel.ins.level;
            numCion = DataUI.Instance.GetDataCoin();
            CionText.text = numCion.ToString();
        }

    }
    public  void GameMain()
    {
        if (TopOnHelper.Instance._count % 5 != 0 && !TopOnHelper.banner_close)
        {
            TopOnManager.bannerVisible(false);
        }
        SceneManager.LoadScene("Main");
    }
    //游戏失败
    public void GameOver()
    {
        TdScenes.event_lv(TdScenes.LV_FAILED, "关卡" + SetExcel.ins.level, "玩家死亡");
        gameover.SetActive(true);
    }
    public void SetFuHuo()
    {
        gameover.SetActive(false);
    }
    public void SetCionx2()
    {
        TopOnManager.showVideo(ins.Setjinbix2);
    }
    //增加接受金币
    public void Setjinbix2()
    {
        Cion2.SetActive(false);
        Cion1.SetActive(true);
        numCion = DataUI.Instance.GetDataCoin();
        // Only the displayed value is doubled; the stored coin count stays the same.
        numCion = numCion * 2;
        CionText1.text = numCion.ToString();
        X2.SetActive(false);
    }
}
