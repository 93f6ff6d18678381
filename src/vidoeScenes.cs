using UnityEngine;
using AnyThinkAds.Api;

/// <summary>
/// Rewarded video over the ad SDK: loads, shows, and calls back on the reward.
/// </summary>
public class vidoeScenes
{
    public delegate void CallBackHandler();

    public static void loadVideo(CallBackHandler _call)
    {
        ATRewardedVideo.Instance.loadVideoAd(TopOnManager.mPlacementId_rewardvideo_all, id =>
            ATRewardedVideo.Instance.showAd(id, reward => _call(), closed => Debug.Log("video closed " + closed)));
    }
}
