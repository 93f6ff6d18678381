/*
 * A button handler resumes scaled time by setting timeScale back to 1.
 */
using UnityEngine;

public class TeachingBarrierUI : MonoBehaviour {
    void Start () {
    }

    void Update () {
    }
    //恢复游戏时间
    public void SetBtnUI()
    {
        Time.timeScale = 1;
    }
}
