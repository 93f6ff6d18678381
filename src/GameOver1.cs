/*
 * Runs the same five-second countdown back to Main as GameOver, but passes GameUI.ins.SetFuHuo
 * straight to the revive video instead of going through a wrapper method.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameOver1 : MonoBehaviour {
    public Slider m_slider;
    public Image m_image;
    private float timeCounter;
    private bool run=true;
    // Use this for initialization
    void Start () {
        m_slider.value = 1;
    }
	
	public void f_Change (float i) {
        //改变进度条的方向
        m_image.transform.eulerAngles = new Vector3(0, 0, i * 360);
    }
    private void Update()
    {
        if (timeCounter < 5)
        {
            m_slider.value = timeCounter/5;
            timeCounter += Time.deltaTime;
        }
        else {
            timeCounter = 0;
           
            m_slider.direction = Slider.Direction.LeftToRight;
            SceneManager.LoadScene("Main");
        }
    }
    public void SetMain()
    {
        SceneManager.LoadScene("Main");
    }
    public void GetFuhuo() {
        // GameUI.ins is read at this point, so the callback is bound to the GameUI instance that
        // exists when the button is pressed.
        TopOnManager.showVideo(GameUI.ins.SetFuHuo);
    }
}
