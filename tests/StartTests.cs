/*
 * Tests the game's start-up path: the defaults that saved progress gives before anything is saved,
 * values saved through Data and read back through a DataUI component, the ad calls on TopOnManager
 * (video reward callback, banner show and hide, interstitial), and a full run from the program
 * entry to the Level2 scene.
 */
using AnyThinkAds.Api;
using UnityEngine;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void SavedProgressSeedsAFirstLaunchAndKeepsLaterSaves()
    {
        // Before anything is saved, level reads 1 and the two enemy counters read 20 and 3.
        Assert.Equal(new[] { 1, 20, 3 }, new[] { Data.GetDataLevel(), Data.GetDataGuidingEnemy(), Data.GetDatabeihouEnemy() });
        Data.SaveDataLevel(4);
        Data.SaveDataCoin(42);
        // DataUI is created after the saves, and its getters must return those saved values.
        new GameObject("Data").AddComponent<DataUI>();
        Assert.Equal(4, DataUI.Instance.GetDataLevel());
        Assert.Equal(42, DataUI.Instance.GetDataCoin());
    }

    [Fact]
    public void AdsPlayTheVideoThenCallBackAndShowOrHideTheBanner()
    {
        Engine.Frame();
        bool paid = false;
        TopOnManager.showVideo(() => paid = true);
        // The reward callback must have run before showVideo returns.
        Assert.True(paid);
        TopOnManager.showBanner(TopOnManager.Banner_BOTTOM);
        Assert.True(ATBannerAd.Instance.shown);
        Assert.Equal(TopOnManager.Banner_BOTTOM, ATBannerAd.Instance.position);
        TopOnManager.bannerVisible(false);
        Assert.False(ATBannerAd.Instance.shown);
        TopOnManager.bannerVisible(true);
        Assert.True(ATBannerAd.Instance.shown);
        TopOnManager.showChaping();
        // The interstitial is checked only through the text it writes to the log.
        Assert.Contains("showInterstitialAd YOUR_INTERSTITIAL_PLACEMENT_ID", log.ToString());
    }
}

public class StartRunTests : Game
{
    [Fact]
    public void TheStartPlaysFromTheSplashToLevel2()
    {
        // Main runs the whole start. It must leave level 2 and enemy count 3 saved, a positive
        // coin total, and three objects tagged "enemy".
        Program.Main();
        Assert.Equal("Level2", Program.scene);
        Assert.Equal(2, Data.GetDataLevel());
        Assert.Equal(3, Data.GetDataEnemy());
        Assert.True(Data.GetDataCoin() > 0);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("enemy").Length);
    }
}
