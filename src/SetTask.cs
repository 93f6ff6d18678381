using UnityEngine;

/// <summary>
/// Task reward: SetCion adds its coins to the saved coins and saves the reward as claimed.
/// </summary>
public class SetTask : MonoBehaviour
{
    public static SetTask ins;
    //任务奖励金币
    public int cion = 100;
    void Awake()
    {
        ins = this;
    }
    public void SetCion()
    {
        DataUI.Instance.SaveDataCoin(DataUI.Instance.GetDataCoin() + cion);
        //已领取奖励
        DataUI.Instance.SaveDatajiangli(1);
    }
}
