/*
 * Configures and starts the TopOn (AnyThink) ad SDK and TalkingData analytics, and exposes static
 * entry points that pass banner, interstitial and rewarded video requests to bannerScenes,
 * interstitialScenes and vidoeScenes. Init fills the static IDs, sets channel and custom data,
 * turns on debug logging, requests the user location, starts the ad SDK and only then calls
 * TdScenes.init, which reads Td_appId and Td_channelId. Awake keeps the first instance in
 * mTopOnManager. Initialization and location results come back to the nested listener classes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AnyThinkAds.Api;

public class TopOnManager : MonoBehaviour
{
	//Banner显示的苏醒
	public const int Banner_TOP = 0;
	//正常banner显示位子
	public const int Banner_BOTTOM = 1;
	public static TopOnManager  mTopOnManager = null;

	//存储 banner placementid interstitial   videopID
	public static string mPlacementId_banner_all;
	public static string mPlacementId_rewardvideo_all;
	public static string mPlacementId_interstitial_all;

	//appid appKey
	public static string appId ;
	public static string appKey ;

	public static string Td_appId;
    public static string Td_channelId;

	//创建单利
	void Awake() {
		// The first instance to wake keeps the reference, and any later instance destroys its
		// whole game object.
		if (mTopOnManager == null) {
			mTopOnManager = this;
		} else if (mTopOnManager != null) {
			Destroy(gameObject);
		}
	}
	void Start () {
	}

	void Update () {
	}


	//添加了换位渠道  需要更换 placemendID
	public static void Init(){
		appId = "YOUR_TOPON_APP_ID";
		appKey = "YOUR_TOPON_APP_KEY";

		mPlacementId_rewardvideo_all = "YOUR_REWARDVIDEO_PLACEMENT_ID";
		mPlacementId_interstitial_all = "YOUR_INTERSTITIAL_PLACEMENT_ID";
		mPlacementId_banner_all = "YOUR_BANNER_PLACEMENT_ID";

		Td_appId = "YOUR_TALKINGDATA_APP_ID";
		Td_channelId = "TalkingData";

		Debug.Log ("Developer Version of the runtime: " + Application.unityVersion);
		Debug.Log ("Developer init sdk");
		Debug.Log (" Developer Screen size : {" + Screen.width + ", " + Screen.height + "}");

		//设置 渠道信息 ,该方法在SDK init方法之前调用。
		ATSDKAPI.setChannel("unity3d_test_channel");
		ATSDKAPI.setSubChannel("unity3d_test_Subchannel");

		//设置自定义信息 customMap
		//需要在 ATSDKAPI.initSDK 之前调用 
		Dictionary<string, string> customMap = new Dictionary<string, string>();
		customMap.Add("unity3d_data", "test_data");
		ATSDKAPI.initCustomMap(customMap);

		//设置自定义信息 customData
		//可以在任意时候调用
		customMap = new Dictionary<string, string>();
		customMap.Add("unity3d_data_pl", "test_data_pl");
		ATSDKAPI.setCustomDataForPlacementID(customMap, "YOUR_CUSTOM_DATA_PLACEMENT_ID");

		//es Log
		ATSDKAPI.setLogDebug(true);
		Debug.Log("Developer DataConsent: " + ATSDKAPI.getGDPRLevel());
		Debug.Log("Developer isEUTrafic: " + ATSDKAPI.isEUTraffic());
		ATSDKAPI.getUserLocation(new GetLocationListener());

		// This runs after setChannel, setSubChannel and initCustomMap, which must come before it.
		// InitListener receives the result and only logs it.
		ATSDKAPI.initSDK(appId,appKey, new InitListener());
	
		TdScenes.init();
	}

    public static void showBanner(int _position = Banner_TOP)
    {
        bannerScenes.loadBannerAd(_position);
    }
    public static void bannerVisible(bool _visible)
    {
        // true calls reshowBannerAd instead of loading again as showBanner does, and false calls
        // hideBannerAd.
        if (_visible)
        {
            bannerScenes.reshowBannerAd();
        }
        else {
            bannerScenes.hideBannerAd();
        }
    }

    public static void showChaping() {
        interstitialScenes.loadInterstitialAd();
    }

    /// <summary>
    /// The handler is handed unchanged to vidoeScenes.loadVideo, which decides when it is invoked.
    /// </summary>
    public static void showVideo(vidoeScenes.CallBackHandler _call) {
        vidoeScenes.loadVideo(_call);
    }

	private class InitListener : ATSDKInitListener {
		public void initSuccess() {
			Debug.Log("Developer Develop callback SDK initSuccess");
		}
		public void initFail(string msg) {
			Debug.Log("Developer callback SDK initFail:" + msg);
		}
	}

	//获取user location
	private class GetLocationListener: ATGetUserLocationListener {
		public void didGetUserLocation(int location) {
			Debug.Log("Developer callback didGetUserLocation(): " + location);
			// The consent dialog opens only when the location is reported as EU and the GDPR level
			// is still UNKNOWN. Once a level is recorded, later callbacks skip it.
			if (location == ATSDKAPI.kATUserLocationInEU && ATSDKAPI.getGDPRLevel() == ATSDKAPI.UNKNOWN) {
				//每次启动是否都需要让用户选择自定义广告偏好设置授权？
				ATSDKAPI.showGDPRAuth();
			}
		}
	}
}
