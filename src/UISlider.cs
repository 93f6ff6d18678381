/*
 * Each frame reads the saved coin count, shows it, and maps it to a fixed slider step.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISlider : MonoBehaviour {
    public Slider slider;
    public Text startText;
    public Text GameText;
    private int cionnum;
    void Start () {
    }

    //根据金币数量设置进度条
    void Update () {
        cionnum = DataUI.Instance.GetDataCoin();
        startText.text = cionnum.ToString();
        // The checks rise in order, so the last match wins: 3000 coins gives 0.38, and 9000 gives
        // 0.9. At 500 or fewer, no branch runs and the slider keeps its current value.
        if (cionnum > 500)
        {
            slider.value = 0.18f;
        }
        if (cionnum > 1500)
        {
            slider.value = 0.28f;
        }
        if (cionnum > 2500)
        {
            slider.value = 0.38f;
        }
        if (cionnum > 3500)
        {
            slider.value = 0.48f;
        }
        if (cionnum > 4500)
        {
            slider.value = 0.58f;
        }
        if (cionnum > 5500)
        {
            slider.value = 0.68f;
        }
        if (cionnum > 6500)
        {
            slider.value = 0.78f;
        }
        if (cionnum > 7500)
        {
            slider.value = 0.88f;
        }
        if (cionnum > 8500)
        {
            slider.value = 0.9f;
        }
        if (cionnum >= 10000)
        {
            slider.value = 1;
        }
    }
}
