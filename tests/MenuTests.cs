/*
 * Runs the splash, menu, ad, analytics and UI scripts inside a new game from the Game base class.
 * Each test advances time with Engine.Frame, Program.Run or Program.Until, calls UI and SDK entry
 * points directly, and then checks scene names, widget state, saved data and the lines written to
 * the captured error log. Several sheets hold values given by a formula in the row number. Their
 * expected lists are therefore built with Enumerable.Range rather than written out. The tests
 * share singletons such as DataUI.Instance and GameUI.ins, which are reached after the base
 * constructor's Program.NewGame call.
 */
using System.Linq;
using AnyThinkAds.Api;
using EditorTool;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Cells are SetExcel's cell transforms, indexed like the level's item list: item i configures
    /// Cells[i].
    /// </summary>
    static Transform[] Cells => SetExcel.ins.grandFa;

    [Fact]
    public void TheSplashInitsAdsAndAnalyticsAndLoadsMainAfterThreeSeconds()
    {
        // The location is set to the EU before the first frame, so the splash's SDK init shows the
        // consent prompt.
        ATSDKAPI.location = ATSDKAPI.kATUserLocationInEU;
        Engine.Frame();
        Assert.Contains("initSDK YOUR_TOPON_APP_ID", log.ToString());
        Assert.Contains("TalkingData OnStart YOUR_TALKINGDATA_APP_ID", log.ToString());
        Assert.Contains("showGDPRAuth", log.ToString());
        // Init runs twice more, first in the EU with a personalized level already chosen, then
        // outside the EU with the level unknown. Neither run adds a prompt, so exactly one
        // showGDPRAuth line stays in the log.
        ATSDKAPI.gdprLevel = ATSDKAPI.PERSONALIZED;
        TopOnManager.Init();
        ATSDKAPI.location = ATSDKAPI.kATUserLocationOutOfEU;
        ATSDKAPI.gdprLevel = ATSDKAPI.UNKNOWN;
        TopOnManager.Init();
        Assert.Single(log.ToString().Split('\n'), l => l.Contains("showGDPRAuth"));
        // The splash scene Log is still current after 2.9 s and has become Main by 3.1 s.
        Program.Run(2.9f);
        Assert.Equal("Log", Program.scene);
        Program.Run(0.2f);
        Assert.Equal("Main", Program.scene);
    }

    [Fact]
    public void StartLoadsTheSavedLevel()
    {
        Program.Until(() => Program.scene == "Main");
        // With level 2 saved, StartGame1 loads Level2 instead of Level1, and the analytics begin
        // event carries that level's label.
        Data.SaveDataLevel(2);
        GameUI.ins.StartGame1();
        Engine.Frame();
        Assert.Equal("Level2", Program.scene);
        Assert.Contains("TalkingData OnBegin 关卡2", log.ToString());
    }

    [Fact]
    public void TheLevelMapHidesCellsAndMakesObstacles()
    {
        Level1();
        // Item_Level1: 0 0 1 2 0 0 3 0 4 ...
        Assert.False(Cells[2].gameObject.activeSelf);
        // Values 2, 3 and 4 at cells 3, 6 and 8 pick materials xiangz1, xiangz2 and xiangz3 in
        // that order, and those cells get an enabled NavMeshObstacle.
        Assert.Equal(new[] { "xiangz1", "xiangz2", "xiangz3" }, new[] { 3, 6, 8 }.Select(i => Cells[i].GetComponent<Renderer>().sharedMaterial.name));
        Assert.True(Cells[3].GetComponent<NavMeshObstacle>().enabled);
        // Value 0 leaves a cell shown, with no obstacle and no material.
        Assert.True(Cells[1].gameObject.activeSelf);
        Assert.False(Cells[1].GetComponent<NavMeshObstacle>().enabled);
        Assert.Null(Cells[1].GetComponent<Renderer>().sharedMaterial);
    }

    [Fact]
    public void TheSpreadsheetMapReadsTheLevelsSheet()
    {
        Level1();
        var rows = SetExcel.ins.LoadData();
        // Sheet 1 holds (3 r + 1) % 5 in row r, from row 2.
        Assert.Equal(266, rows.Count);
        Assert.Equal(Enumerable.Range(2, 266).Select(r => ((3 * r + 1) % 5).ToString()), rows);
        // SetMap1 lays out the cells from this sheet. Cell 3 takes row 5's value, 16 % 5 = 1, so
        // it is hidden. Cell 4 takes row 6's value, 19 % 5 = 4, so it gets xiangz3.
        SetExcel.ins.SetMap1();
        Assert.False(Cells[3].gameObject.activeSelf);
        Assert.Equal("xiangz3", Cells[4].GetComponent<Renderer>().sharedMaterial.name);
    }

    [Fact]
    public void TheEditorToolReadsItsSheetIntoItems()
    {
        // While ExcelTool.num keeps its default, the file yields 2r % 5 per row, so row 2 gives 4.
        // After num is set to 2, it yields (4r + 2) % 5, so row 2 gives 0.
        var first = ExcelTool.CreateItemArrayWithExcel(Application.streamingAssetsPath + "/Map.xlsx");
        Assert.Equal(Enumerable.Range(2, 266).Select(r => (2 * r % 5).ToString()), first.Select(i => i.itemId));
        ExcelTool.num = 2;
        var items = ExcelTool.CreateItemArrayWithExcel(Application.streamingAssetsPath + "/Map.xlsx");
        Assert.Equal(Enumerable.Range(2, 266).Select(r => ((4 * r + 2) % 5).ToString()), items.Select(i => i.itemId));
    }

    [Fact]
    public void WinningShowsAdsAndTextsAndMovesOnToTheNextLevel()
    {
        Level1();
        // With 12 coins saved, the ad helper's counter at 4 and banner_close set, winning level 1
        // shows an interstitial.
        Data.SaveDataCoin(12);
        TopOnHelper.Instance._count = 4;
        TopOnHelper.banner_close = true;
        // Destroying every guard is what triggers the win within the next frames.
        foreach (var g in GameObject.FindGameObjectsWithTag("enemy")) Object.Destroy(g);
        Program.Run(0.1f);
        Assert.Contains("TalkingData OnCompleted 关卡1", log.ToString());
        Assert.Contains("showInterstitialAd", log.ToString());
        Assert.True(GameUI.ins.Win.activeSelf);
        Assert.Equal("1", GameUI.ins.levelText.text);
        Assert.Equal("12", GameUI.ins.CionText.text);

        // SetCionx2 doubles the 12 coins to 24 on CionText1, hides the X2 button and shows Cion1.
        GameUI.ins.SetCionx2();
        Assert.Equal("24", GameUI.ins.CionText1.text);
        Assert.False(GameUI.ins.X2.activeSelf);
        Assert.True(GameUI.ins.Cion1.activeSelf);
        // StartGame loads the next level and saves it, so the saved level reads 2 afterwards.
        GameUI.ins.StartGame();
        Engine.Frame();
        Assert.Equal("Level2", Program.scene);
        Assert.Equal(2, Data.GetDataLevel());

        // Winning level 2 loads and shows a banner.
        Program.Run(0.1f);
        foreach (var g in GameObject.FindGameObjectsWithTag("enemy")) Object.Destroy(g);
        Program.Run(0.1f);
        Assert.Contains("loadBannerAd", log.ToString());
        Assert.True(ATBannerAd.Instance.shown);
        GameUI.ins.GameMain();
        Engine.Frame();
        Assert.Equal("Main", Program.scene);
    }

    [Fact]
    public void LosingCountsDownToMainUnlessRevived()
    {
        Level1();
        // GameOver reports the failure to analytics with a reason and shows the game-over panel.
        GameUI.ins.GameOver();
        Assert.Contains("TalkingData OnFailed 关卡1 玩家死亡", log.ToString());
        Assert.True(GameUI.ins.gameover.activeSelf);
        var slider = GameUI.ins.gameover.GetComponent<GameOver>().m_slider;
        // A GameOver1 with its own slider is added, so both countdown components run side by side.
        var slider1 = GameUI.ins.gameover.AddComponent<GameOver1>().m_slider = new GameObject("slider1").AddComponent<Slider>();
        Program.Run(2.5f);
        // After 2.5 s both sliders read 0.5, to one decimal place.
        Assert.Equal(0.5f, slider.value, 1);
        Assert.Equal(0.5f, slider1.value, 1);
        // At timeScale 0 the countdown stalls, and six seconds later the scene is still Level1.
        Time.timeScale = 0;
        Program.Run(6);
        Assert.Equal("Level1", Program.scene);
        // Back at scale 1, another 2.6 s finishes the countdown and returns to Main.
        Time.timeScale = 1;
        Program.Run(2.6f);
        Assert.Equal("Main", Program.scene);

        Level1();
        GameUI.ins.GameOver();
        // GetFuhuo on either component hides the panel.
        GameUI.ins.gameover.AddComponent<GameOver1>().GetFuhuo();
        Assert.False(GameUI.ins.gameover.activeSelf);
        GameUI.ins.gameover.SetActive(true);
        GameUI.ins.gameover.GetComponent<GameOver>().GetFuhuo();
        Assert.False(GameUI.ins.gameover.activeSelf);
    }

    [Fact]
    public void TheSoundToggleSwapsIconsAndTurnsTheMusicOffAndOn()
    {
        var setting = new GameObject("sound").AddComponent<AudioSetting>();
        // UI is the icon shown while music plays and UI2 the one shown while it is off.
        setting.UI = new GameObject("on");
        setting.UI2 = new GameObject("off");
        Engine.Frame();
        // The music is the AudioSource on the Data object, and UIkai toggles it and swaps the
        // active icon.
        var music = GameObject.Find("Data").GetComponent<AudioSource>();
        setting.UIkai();
        Assert.False(music.enabled);
        Assert.False(setting.UI.activeSelf);
        Assert.True(setting.UI2.activeSelf);
        setting.UIkai();
        Assert.True(music.enabled);
        Assert.True(setting.UI.activeSelf);
    }

    [Fact]
    public void TheCoinBarShowsTheCoinsAndTheirStep()
    {
        var bar = new GameObject("bar").AddComponent<UISlider>();
        bar.slider = new GameObject("slider").AddComponent<Slider>();
        bar.startText = new GameObject("text").AddComponent<Text>();
        // Each pair is a saved coin count and the slider value it should give. For example, 500
        // gives 0, 501 gives 0.18, 9000 gives 0.9 and 10000 gives 1.
        foreach (var (coins, step) in new[] { (500, 0f), (501, 0.18f), (3000, 0.38f), (9000, 0.9f), (10000, 1f) })
        {
            Data.SaveDataCoin(coins);
            // One frame lets the bar pick up the newly saved coins.
            Engine.Frame();
            Assert.Equal(step, bar.slider.value);
            Assert.Equal(coins.ToString(), bar.startText.text);
        }
    }

    [Fact]
    public void TheAndroidBridgeSendsItsCallsAndTakesItsCallbacks()
    {
        Engine.Frame();
        var ads = Android_Unity_Ads.m_Android_Unity_Ads;
        // Escape is held for one frame. Each bridge call is logged as currentActivity followed by
        // the method and its arguments.
        Input.keyDown = KeyCode.Escape;
        Engine.Frame();
        ads.Quit();
        Android_Unity_Ads.SMS();
        Android_Unity_Ads.ChaPingShow();
        ads.ShiPinShow();
        ads.HuTui();
        Android_Unity_Ads.HengFuShow();
        foreach (var call in new[] { "SetHuiTuiID()", "OutGame(0)", "OutGame(1)", "sms(0)", "ShowChaPing(0)", "ShowVideoAD(0)", "SetHuiTui()", "ShowBanner(0)" })
            Assert.Contains("currentActivity." + call, log.ToString());
        // smsHandle("1") raises the stored ads switch from 0 to 1.
        Assert.Equal(0, Data.GetDataADSkaiguan());
        ads.smsHandle("1");
        Assert.Equal(1, Data.GetDataADSkaiguan());

        Program.Until(() => Program.scene == "Main");
        // Video callback "1" on Main grants 100 coins and sets the reward flag to 1.
        ads.VideoHandleAds("1");
        Assert.Equal(100, Data.GetDataCoin());
        Assert.Equal(1, Data.GetDatajiangli());
        Level1();
        GameUI.ins.GameOver();
        // During game over, callback "9" leaves the panel up, "2" hides it and "3" shows 200 on
        // CionText1.
        ads.VideoHandleAds("9");
        Assert.True(GameUI.ins.gameover.activeSelf);
        ads.VideoHandleAds("2");
        Assert.False(GameUI.ins.gameover.activeSelf);
        ads.VideoHandleAds("3");
        Assert.Equal("200", GameUI.ins.CionText1.text);
    }

    [Fact]
    public void AnalyticsSendsLevelStatesAndEvents()
    {
        TdScenes.event_lv(TdScenes.LV_BEGIN, "a");
        TdScenes.event_lv(TdScenes.LV_COMPLET, "b");
        TdScenes.event_lv(TdScenes.LV_FAILED, "c", "why");
        // State 7 matches none of the three level states and sends nothing, while event_custom
        // sends an event carrying set 1.
        TdScenes.event_lv(7, "d");
        TdScenes.event_custom("e");
        TdScenes.event_dic("f", new System.Collections.Generic.Dictionary<string, object> { { "k", 2 } });
        Assert.Equal(new[] { "OnBegin a", "OnCompleted b", "OnFailed c why", "OnEvent e {set: 1}", "OnEvent f {k: 2}" },
            log.ToString().Split('\n').Where(l => l.StartsWith("TalkingData ")).Select(l => l.Substring(12).TrimEnd()));
    }

    [Fact]
    public void TheCharacterGifIsDecodedAndPlayed()
    {
        Program.Until(() => Program.scene == "Main");
        Engine.Frame();
        // On Main, two 100 ms frames are decoded at 1 pixel wide. After 0.12 s the first 100 ms
        // are over, so the index is 1.
        Assert.Equal(new[] { 100, 100 }, GifManager.ins.durations);
        Assert.Equal(1, GifManager.ins.frames[0].Width);
        Program.Run(0.12f);
        Assert.Equal(1, GifManager.ins.index);
    }
}
