/*
 * Toggles the game's background audio on and off, enabling or disabling the AudioSource on the
 * object named "Data" and swapping the UI and UI2 objects to show the current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioSetting : MonoBehaviour
{
	bool kaiguan;
	public GameObject UI;
	public GameObject UI2;
	int num = 1;

    // Start is called before the first frame update
    void Start()
    {
		UI.SetActive(true);
		UI2.SetActive(false);
        kaiguan = false;
	}


    // Update is called once per frame
    void Update()
    {
 
		
    }


    /// <summary>
    /// When kaiguan is false, sound is on and UI is visible. Each call flips all three: the flag,
    /// the active object and the AudioSource.
    /// </summary>
    public void UIkai()
    {
        if (kaiguan == false)
        {
            UI.SetActive(false);
            UI2.SetActive(true);
			kaiguan = true;
			GameObject Data = GameObject.Find("Data");
			Data.GetComponent<AudioSource>().enabled = false;

		}
        else
        {
            UI.SetActive(true);
            UI2.SetActive(false);
            kaiguan = false;

			GameObject Data = GameObject.Find("Data");
			Data.GetComponent<AudioSource>().enabled = true;
		}


    }



}
