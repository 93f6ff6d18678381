/*
 * Bridges the game to the Android activity: every ad, exit and payment request looks up
 * UnityPlayer.currentActivity through AndroidJavaClass and calls a named Java method on it. The
 * opposite direction goes through public methods that take a string id and route it to a game
 * reward or to a saved flag. The first instance becomes the static singleton, and later copies
 * destroy their own GameObject.
 */
using UnityEngine;


public class Android_Unity_Ads : MonoBehaviour {
    /// <summary>
    /// Singleton slot; Awake keeps the first instance and destroys the GameObject of any later one.
    /// </summary>
    public static Android_Unity_Ads m_Android_Unity_Ads = null;      

    /// <summary>
    /// Set to 1 by smsHandle and saved through DataUI.
    /// </summary>
    public static int ADSkaiguan;
    public static int ChaPing_Id;
    public static int ShiPin_Id;
    public static int SMSID;//计费代码
    /// <summary>
    /// Written only by VideoHandleAds1; nothing in this class reads it.
    /// </summary>
    private int HuiTuiID;

    private void Awake()
    {
        if (m_Android_Unity_Ads == null)
        {
            m_Android_Unity_Ads = this;
        }

        else if (m_Android_Unity_Ads != null)
        {
            Destroy(gameObject);
        }
    }  
    void Start(){
        SetHuTui();
    }
	
	// Update is called once per frame
	void Update () {
	   if (Input.GetKeyDown(KeyCode.Escape)){
          // The Escape key calls OutGame with 0, while Quit passes 1, so the Java side can tell
          // the two exits apart.
          AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("OutGame", 0);
       }   
    }    

    public void Quit(){
         AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("OutGame", 1);
    }

    /// <summary>
    /// Only "0" and "1" change HuiTuiID; any other id leaves the previous value.
    /// </summary>
    public void VideoHandleAds1(string _id){
        switch (_id)
        {
            case "0":
                HuiTuiID = 0;
                break;       
            case "1":
                HuiTuiID = 1;             
                break;
        }
    }

    /// <summary>
    /// Each id grants a different reward: "1" calls SetTask.ins.SetCion, "2" calls
    /// GameUI.ins.SetFuHuo and "3" calls GameUI.ins.Setjinbix2. Unknown ids do nothing.
    /// </summary>
    public void VideoHandleAds(string _id)
    {
        switch (_id) {
		case "1":
			SetTask.ins.SetCion();
			break;
		case "2":
            GameUI.ins.SetFuHuo();
            break;
        case "3":
			GameUI.ins.Setjinbix2();
			break;
        }
    }

    /// <summary>
    /// The id is ignored: any call sets ADSkaiguan to 1 and saves it.
    /// </summary>
    public void smsHandle(string _id)
    {
        ADSkaiguan = 1;
        DataUI.Instance.SaveDataADSkaiguan(ADSkaiguan);
    }

    /// <summary>
    /// SMSID, ChaPing_Id and ShiPin_Id are never assigned in this class, so the Java calls receive
    /// whatever value other code last stored.
    /// </summary>
    public static void SMS()
    {
        UnityEngine.Debug.Log("SMSID..........." + SMSID);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("sms", SMSID);
    }
        
         
           
    //设置插屏
    public static void ChaPingShow()
    {
        UnityEngine.Debug.Log("ChaPingId..........." + ChaPing_Id);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowChaPing", ChaPing_Id);
    }

    public void ShiPinShow() { 
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
          AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
          jo.Call("ShowVideoAD", ShiPin_Id);
        }

    public void HuTui()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SetHuiTui");
    }

    public void SetHuTui()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("SetHuiTuiID");
    }

    /// <summary>
    /// Always asks for the banner with argument 0.
    /// </summary>
    public static void HengFuShow()
    {

        UnityEngine.Debug.Log("HengFuShow...........");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShowBanner", 0);

    }
    /// <summary>
    /// Only logs; no Java method is called.
    /// </summary>
    public static void HengFuClose()
    {
        UnityEngine.Debug.Log("HengFuClose...........");
    }
	
}
