using AnyThinkAds.Api;

/// <summary>
/// Interstitial over the ad SDK: loads, then shows.
/// </summary>
public class interstitialScenes
{
    public static void loadInterstitialAd()
    {
        ATInterstitialAd.Instance.loadInterstitialAd(TopOnManager.mPlacementId_interstitial_all, id => ATInterstitialAd.Instance.showInterstitialAd(id));
    }
}
