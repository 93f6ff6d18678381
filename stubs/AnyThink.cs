// Stand-in for the TopOn/AnyThink ad SDK (AnyThinkAds.Api), which this machine lacks: no network.
// Init answers success, a load answers loaded, a rewarded video answers reward and then closed,
// and the banner keeps whether it is shown and where. Each call is written to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AnyThinkAds.Api
{
    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string msg);
    }

    public interface ATGetUserLocationListener
    {
        void didGetUserLocation(int location);
    }

    public class ATSDKAPI
    {
        public const int kATUserLocationInEU = 1, kATUserLocationOutOfEU = 2;
        public const int PERSONALIZED = 0, UNKNOWN = 2;

        // What this device answers: where the user is, and the consent level recorded so far.
        public static int location = kATUserLocationOutOfEU;
        public static int gdprLevel = UNKNOWN;

        public static void setChannel(string channel) => Debug.Log("ATSDKAPI.setChannel " + channel);
        public static void setSubChannel(string subChannel) => Debug.Log("ATSDKAPI.setSubChannel " + subChannel);
        public static void initCustomMap(Dictionary<string, string> customMap) => Debug.Log("ATSDKAPI.initCustomMap " + customMap.Count);
        public static void setCustomDataForPlacementID(Dictionary<string, string> customData, string placementId) => Debug.Log("ATSDKAPI.setCustomDataForPlacementID " + placementId);
        public static void setLogDebug(bool isDebug) => Debug.Log("ATSDKAPI.setLogDebug " + isDebug);
        public static int getGDPRLevel() => gdprLevel;
        public static bool isEUTraffic() => location == kATUserLocationInEU;
        public static void getUserLocation(ATGetUserLocationListener listener) => listener.didGetUserLocation(location);
        public static void showGDPRAuth() => Debug.Log("ATSDKAPI.showGDPRAuth");

        public static void initSDK(string appId, string appKey, ATSDKInitListener listener)
        {
            Debug.Log("ATSDKAPI.initSDK " + appId);
            listener.initSuccess();
        }
    }

    public class ATBannerAd
    {
        public static readonly ATBannerAd Instance = new ATBannerAd();
        public bool shown;
        public int position;

        /// <summary>
        /// Answers loaded at once and never fails in this stub, unlike the real SDK, which loads
        /// over the network and reports later.
        /// </summary>
        public void loadBannerAd(string placementId, Action<string> onLoaded)
        {
            Debug.Log("ATBannerAd.loadBannerAd " + placementId);
            onLoaded(placementId);
        }

        public void showBannerAd(string placementId, int position)
        {
            this.position = position;
            reshowBannerAd(placementId);
        }

        public void reshowBannerAd(string placementId)
        {
            Debug.Log("ATBannerAd.show " + placementId + " at " + position);
            shown = true;
        }

        public void hideBannerAd(string placementId)
        {
            Debug.Log("ATBannerAd.hide " + placementId);
            shown = false;
        }
    }

    public class ATInterstitialAd
    {
        public static readonly ATInterstitialAd Instance = new ATInterstitialAd();

        public void loadInterstitialAd(string placementId, Action<string> onLoaded)
        {
            Debug.Log("ATInterstitialAd.loadInterstitialAd " + placementId);
            onLoaded(placementId);
        }

        public void showInterstitialAd(string placementId) => Debug.Log("ATInterstitialAd.showInterstitialAd " + placementId);
    }

    public class ATRewardedVideo
    {
        public static readonly ATRewardedVideo Instance = new ATRewardedVideo();

        public void loadVideoAd(string placementId, Action<string> onLoaded)
        {
            Debug.Log("ATRewardedVideo.loadVideoAd " + placementId);
            onLoaded(placementId);
        }

        /// <summary>
        /// Pays the reward and closes at once in this stub; the real SDK pays only after the user
        /// watches the video.
        /// </summary>
        public void showAd(string placementId, Action<string> onReward, Action<string> onClose)
        {
            Debug.Log("ATRewardedVideo.showAd " + placementId);
            onReward(placementId);
            onClose(placementId);
        }
    }
}
