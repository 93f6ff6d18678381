/*
 * Game-over panel. A five-second countdown fills a slider and then loads Main. The player can
 * leave earlier, or watch a video to revive, which hides the panel through GameUI.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameOver : MonoBehaviour {
    public Slider m_slider;
    public Image m_image;
    private float timeCounter;
    private bool run = true;
    // Use this for initialization
    void Start () {
        m_slider.value = 1;
    }
	
	/// <summary>
	/// i is a fraction of a full turn: 0.25 gives a 90° z rotation.
	/// </summary>
	public void f_Change (float i) {
        //改变进度条的方向
        m_image.transform.eulerAngles = new Vector3(0, 0, i * 360);
    }
    private void Update()
    {
        if (timeCounter < 5)
        {
            // The value reaches 0.5 after 2.5 s. It uses scaled time, so a timeScale of 0 stalls
            // the countdown.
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
        TopOnManager.showVideo(relive);
    }
    public void relive() {
        GameUI.ins.SetFuHuo();
    }
}
