using AnyThinkAds.Api;

/// <summary>
/// Banner over the ad SDK with TopOnManager's banner placement id.
/// </summary>
public class bannerScenes
{
    //加载banner 加载完成后在position显示
    public static void loadBannerAd(int position)
    {
        ATBannerAd.Instance.loadBannerAd(TopOnManager.mPlacementId_banner_all, id =>
        {
            ATBannerAd.Instance.showBannerAd(id, position);
            // Loaded once; later calls reshow or hide it.
            TopOnHelper.banner_close = false;
        });
    }
    public static void reshowBannerAd()
    {
        ATBannerAd.Instance.reshowBannerAd(TopOnManager.mPlacementId_banner_all);
    }
    public static void hideBannerAd()
    {
        ATBannerAd.Instance.hideBannerAd(TopOnManager.mPlacementId_banner_all);
    }
}
