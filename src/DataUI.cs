/*
 * Wraps PlayerPrefs integer keys for level, coins, kills, rewards and other counters behind a
 * shared Instance set in Awake. Each Save method writes its key and flushes PlayerPrefs to disk at
 * once. Awake seeds defaults so other scripts read sensible values, and Start keeps two UI objects
 * alive across scene loads.
 */
using UnityEngine;

public class DataUI : MonoBehaviour
{
    public static DataUI Instance;
    public GameObject objUI;
    public GameObject objAsd;
    private void Awake()
    {
        Instance = this;
        // PlayerPrefs.GetInt returns 0 for a missing key, so 0 is treated as unset. A stored 0 is
        // also replaced: for example, a level saved as 0 reads back as 1 after the next Awake.
        int num = GetDataGuidingEnemy();
        if (num == 0)
        {
            SaveDataGuidingEnemy(20);
        }
        int num1 = GetDatabeihouEnemy();
        if (num1 == 0)
        {
            SaveDatabeihouEnemy(3);
        }
        int num2 = GetDataLevel();
        if (num2 == 0) {
            SaveDataLevel(1);
        }

    }
    // Use this for initialization
    void Start()
    {
        // Both objects outlive later LoadScene calls, such as GameUI's loads of Main and Level
        // scenes.
        DontDestroyOnLoad(objUI);
        DontDestroyOnLoad(objAsd);
    }


    //保存玩家关卡
    public void SaveDataLevel(int num) {
        PlayerPrefs.SetInt("level", num);
        PlayerPrefs.Save();
    }
    //得到玩家关卡
    public int GetDataLevel()
    {
        // Returns 0 before any save, and Awake replaces that with 1. GameUI builds scene names
        // from this value.
        return PlayerPrefs.GetInt("level");
    }

    //保存玩家金币
    public void SaveDataCoin(int num)
    {
        PlayerPrefs.SetInt("Coin", num);
        PlayerPrefs.Save();
    }
    //得到玩家金币
    public int GetDataCoin()
    {
        return PlayerPrefs.GetInt("Coin");
    }
    //保存玩家击杀敌人数量
    public void SaveDataEnemy(int num)
    {
        PlayerPrefs.SetInt("Enemy", num);
        PlayerPrefs.Save();
    }

    //得到玩家击杀敌人数量
    public int GetDataEnemy()
    {
        return PlayerPrefs.GetInt("Enemy");
    }


    //保存指引敌人数量
    public void SaveDataGuidingEnemy(int num)
    {
        PlayerPrefs.SetInt("guidingEnemy", num);
        PlayerPrefs.Save();
    }

   //得到引导敌人数量
    public int GetDataGuidingEnemy()
    {
        return PlayerPrefs.GetInt("guidingEnemy");
    }

    //保存奖励
    public void SaveDatajiangli(int num)
    {
        PlayerPrefs.SetInt("jiangli", num);
        PlayerPrefs.Save();
    }

    //是否领取奖励
    public int GetDatajiangli()
    {
        return PlayerPrefs.GetInt("jiangli");
    }
     /////////////////淘汰赛开始////////////////////
    //保存淘汰赛开始
    public void SaveDatabeihouEnemy(int num)
    {
        // The value is stored under "biehouEnemy", so code that reads the key directly through
        // PlayerPrefs or GameUI.GetInt must use that exact string.
        PlayerPrefs.SetInt("biehouEnemy", num);
        PlayerPrefs.Save();
    }

    //是否淘汰赛开始
    public int GetDatabeihouEnemy()
    {
        return PlayerPrefs.GetInt("biehouEnemy");
    }
    /////////////////淘汰赛结束////////////////////
    /////////////////剩余多少////////////////////
    //保存剩余多少敌人
    public void SaveDataEnemybiehou(int num)
    {
        PlayerPrefs.SetInt("Enemybiehou", num);
        PlayerPrefs.Save();
    }

    //获取剩余多少敌人
    public int GetDataEnemybiehou()
    {
        return PlayerPrefs.GetInt("Enemybiehou");
    }
    /////////////////剩余多少敌人结束////////////////////
    //保存广告开关
    public void SaveDataADSkaiguan(int num)
    {
        // Stored as an int; GetDataADSkaiguan yields 0 until this is first called.
        PlayerPrefs.SetInt("ADSkaiguan", num);
        PlayerPrefs.Save();
    }

    //广告开关
    public int GetDataADSkaiguan()
    {
        return PlayerPrefs.GetInt("ADSkaiguan");
    }
}
