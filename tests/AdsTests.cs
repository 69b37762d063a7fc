/*
 * xUnit checks of the game's ad, reward and analytics paths, each run in a world built by
 * TestWorld and advanced by frames or seconds through EngineHost. A test records a baseline first,
 * such as gold, coins, the video counters or the length of Analytics.Sent. It then triggers a
 * reward kind, a button press or an ad call, runs the host until a condition holds, and compares
 * the new values and the events sent since the baseline. Exact log-line counts tell whether an ad
 * was shown or closed. Most tests end by asserting that EngineHost caught no exception.
 */
using System;
using System.Linq;
using Umeng;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using EventId = StatisticsConfig.EventId;
using Object = UnityEngine.Object;

public class AdsTests
{
    /// <summary>
    /// Matches whole lines only, so a test can require a message to appear exactly once rather than
    /// at least once.
    /// </summary>
    static int Logged(string line) { return EngineHost.LogLines.Count(l => l == line); }

    /// <summary>
    /// With a count taken just before an action, this returns only that action's events, in the
    /// order they were sent.
    /// </summary>
    static string[] SentSince(int count) { return Analytics.Sent.Skip(count).ToArray(); }

    /// <summary>
    /// A failed-level rewarded video. The first AdvPlayVideo sets count to 1 and drops
    /// _expressReward to 0. A second request while it plays is refused, and a splash asked for
    /// meanwhile is not shown. Once it pays, the test expects gold up by 300, one video moved from
    /// the remaining total to today's count, count and _expressReward back to 0 and 1, and exactly
    /// two events.
    /// </summary>
    [Fact]
    public void RewardedVideoFetchesAPassportPaysOnceThenVerifiesAndCounts()
    {
        GameControllerScript game = TestWorld.InGame();
        Object.DontDestroyOnLoad(GameObject.Find("GameSceneCanvas")); // the failed-level reward reloads GameScene
        // A WeChat user of the test's own, so the server counts this player's videos alone.
        HttpTool.httpTool.WXSion(Environment.GetEnvironmentVariable("STANDIN_WX_OPENID") + ".x");
        // Waits for the WeChat sign-in to replace the default token and for an ad token to arrive;
        // if the condition never holds, the Assert fails the test.
        Assert.True(EngineHost.RunUntil(() => WXMenagerScript.WXToken != "00000" && HttpTool.httpTool.AdToken != ""));
        EngineHost.RunSeconds(1.1f); // the launch splash's flag is back
        // The baselines are taken after login and after the splash flag returns, so each check
        // below is a difference caused only by the video.
        int gold = game.GoldNum, videosToday = game.OnDayLookVideNum, videosLeft = GameControllerScript.ThisTotalVideoNumber;
        int sent = Analytics.Sent.Count;

        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LoseGetLookVide;
        AdvertisingGetAwardScript.adv_GoldNumber = 300;
        AdvertisingGetAwardScript.AdvPlayVideo();
        Assert.Equal(1, AdvertisingGetAwardScript.count);
        Assert.Equal(0, GameControllerScript._expressReward);
        // With count still 1 a second request is refused, and TestWorld.Message shows the
        // not-loaded text.
        AdvertisingGetAwardScript.AdvPlayVideo();
        Assert.Equal("广告未加载!", TestWorld.Message());
        // The count stays at 1, the launch splash only, so no splash is shown while the rewarded
        // video is up.
        game.ShowSplashAd();
        Assert.Equal(1, Logged("[Ads] splash shown"));

        // A change in gold is the first sign of payment. The server's verification is awaited
        // separately, and the extra 1.5 s passes before the final checks.
        Assert.True(EngineHost.RunUntil(() => game.GoldNum != gold));
        Assert.True(EngineHost.RunUntil(() => GameControllerScript.TotalVideoNumber == 1)); // the server verified the passport
        EngineHost.RunSeconds(1.5f);

        Assert.Equal(gold + 300, game.GoldNum);
        Assert.Equal(1, Logged("[Ads] csj rewarded video shown"));
        // The token log line must come before the video log line, so the passport is fetched
        // before the video is shown.
        Assert.True(EngineHost.LogLines.IndexOf("获取令牌成功") < EngineHost.LogLines.IndexOf("[Ads] csj rewarded video shown"));
        Assert.Equal(0, AdvertisingGetAwardScript.count);
        Assert.Equal(1, GameControllerScript._expressReward);
        Assert.Equal(videosToday + 1, game.OnDayLookVideNum);
        Assert.Equal(videosLeft - 1, GameControllerScript.ThisTotalVideoNumber);
        Assert.Equal(1, Logged("AAAAAAA + 广告统计发送成功")); // SendAds answered
        // The kind's own event comes first, then the generic RewardedVideo event.
        Assert.Equal(new[] { "Event:FailGoldVideo", "Event:RewardedVideo" }, SentSince(sent));
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// SetLookVideoAward is called directly for each reward kind and run for one frame, so no video
    /// plays. Watch checks the events each kind sends and how the two video counters move.
    /// </summary>
    [Fact]
    public void EachRewardKindWithoutAPageOfItsOwnPaysAndSendsItsOwnEvent()
    {
        GameControllerScript game = TestWorld.InGame();
        Object.DontDestroyOnLoad(GameObject.Find("GameSceneCanvas"));
        TestWorld.AwardPopupPrefab();
        EngineHost.Prefab("UI/UIPage/RedPackage/GetMoneyPageRedPackageCanvas");
        int pageHooks = 0;
        // Both page hooks are replaced by one counter, so the test can see them called without
        // those pages; their calls are summed in pageHooks.
        CreatPackagePageScript.refreshRedPage_Action_Red = () => pageHooks++;
        OnLineRedPackageScript.Action_GetOnLineRedPackageAward = () => pageHooks++;
        var award = game.GetComponent<AdvertisingGetAwardScript>();

        // events.Length / 2 is the number of counted videos. A counted kind sends its own event
        // plus RewardedVideo, so two events mean one video, and the download kind's zero events
        // mean none.
        void Watch(LookVideoEnumKing kind, params string[] events)
        {
            int sent = Analytics.Sent.Count, today = game.OnDayLookVideNum, left = GameControllerScript.ThisTotalVideoNumber;
            AdvertisingGetAwardScript.lookvideoKing = kind;
            award.SetLookVideoAward();
            EngineHost.RunFrame();
            Assert.Equal(events, SentSince(sent));
            Assert.Equal(today + events.Length / 2, game.OnDayLookVideNum);
            Assert.Equal(left - events.Length / 2, GameControllerScript.ThisTotalVideoNumber);
        }

        // Level-clear coins: the level just cleared (6 → 5th) flags the withdraw packet, ×3 allowance used.
        game.LevelNum = 6;
        // Coins rise by 200, 150 and 120 across the kinds below, giving the running totals coins +
        // 200, coins + 350 and coins + 470.
        int coins = game.RedPackgeNum, gold = game.GoldNum, threeTimes = game.ThreeAwardGetBut;
        AdvertisingGetAwardScript.adv_RedPackageNumber = 200;
        AdvertisingGetAwardScript.adv_BeiLV = 3;
        Watch(LookVideoEnumKing.LevelLookVideo, "Event:PassHBCoinVideo", "Event:RewardedVideo");
        // The coins rise by adv_RedPackageNumber as given, 200, not by 200 × adv_BeiLV.
        Assert.Equal(coins + 200, game.RedPackgeNum);
        Assert.Equal(threeTimes - 1, game.ThreeAwardGetBut);
        Assert.Equal(1, GameControllerScript.CreatRedPackageGetMoneyCount);
        // The level-clear kind also closes a feed ad, which is logged once.
        Assert.Equal(1, Logged("[Ads] feed ad closed"));

        // The withdraw packet page opens and the flag is cleared.
        Watch(LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo, "Event:HBVideo", "Event:RewardedVideo");
        Assert.NotNull(GameObject.Find("GetMoneyPageRedPackageCanvas(Clone)"));
        Assert.Equal(0, GameControllerScript.CreatRedPackageGetMoneyCount);

        AdvertisingGetAwardScript.adv_GoldNumber = 50;
        Watch(LookVideoEnumKing.OFFLineGoldLookVideo, "Event:OfflineGoldVideo", "Event:RewardedVideo");
        // The gold baseline was taken before any kind ran, so only this kind's 50 has reached
        // gold.
        Assert.Equal(gold + 50, game.GoldNum);

        // Work shift: 150 coins and the reward popup.
        AdvertisingGetAwardScript.adv_RedPackageNumber = 150;
        Watch(LookVideoEnumKing.GoWorkGetRedLookVide, "Event:TimeJobVideo", "Event:RewardedVideo");
        Assert.Equal(coins + 350, game.RedPackgeNum);
        // The popup shows the 150 just paid. Its balance line shows coins + 200, the balance
        // before this payment, and 200 coins read as ≈0.02元.
        Assert.Equal("150", GameObject.Find("ShowGetAwardSinginPage(Clone)/AwardNumberText").GetComponent<Text>().text);
        Assert.Equal($"当前余额:{coins + 200}红包币≈0.02元", TestWorld.AwardPopup().showMoney_Text.text);
        // The popup's reward is taken ×1, and a frame passes before the next kind opens its own
        // popup.
        TestWorld.AwardPopup().zhijieGet_But.onClick.Invoke();
        EngineHost.RunFrame();

        // Online red packet: one claim more, the countdown restarts (page hook).
        int claims = OnLineRedPackageScript.getAwardCountOnLine;
        AdvertisingGetAwardScript.adv_RedPackageNumber = 120;
        Watch(LookVideoEnumKing.RedPackageOnLineLookVide, "Event:HBOnlineVideo", "Event:RewardedVideo");
        Assert.Equal(coins + 470, game.RedPackgeNum);
        // Each online claim adds one to getAwardCountOnLine.
        Assert.Equal(claims + 1, OnLineRedPackageScript.getAwardCountOnLine);
        Assert.Equal(120, TestWorld.AwardPopup().awardNumber);
        // pageHooks sums the calls of both replaced hooks; two are expected after the kinds so
        // far.
        Assert.Equal(2, pageHooks);

        // The download-app kind only clears the click: no counting, no events.
        AdManager.Get.OnClickDownLoadTask = 1;
        // With no events passed, Watch also checks that neither video counter moved.
        Watch(LookVideoEnumKing.LoadingApp);
        Assert.Equal(0, AdManager.Get.OnClickDownLoadTask);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// After launch the game controller is VideoTimer_Action's target, and the splash is shown
    /// once. Asking again while it is up shows nothing. While _wxLogin is 0 a splash is refused,
    /// and one is shown again 1.1 s after VideoTimer_Action(KaiPingEnum.wxLogin) runs.
    /// </summary>
    [Fact]
    public void SplashShowsOnceAtLaunchNotDuringTheWeChatLoginAndItsFlagComesBackOneSecondAfterClosing()
    {
        TestWorld.New();
        GameControllerScript game = TestWorld.Launch();
        Assert.Equal(game, GameControllerScript.VideoTimer_Action.Target);
        Assert.Equal(1, Logged("[Ads] splash shown"));
        game.ShowSplashAd();
        Assert.Equal(1, Logged("[Ads] splash shown"));

        Assert.True(EngineHost.RunUntil(() => Logged("[Ads] splash closed") == 1));
        // The checks at 0.9 s and at 1.1 s after closing bracket the one-second return of the
        // _splash flag.
        EngineHost.RunSeconds(0.9f);
        Assert.Equal(0, GameControllerScript._splash);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(1, GameControllerScript._splash);

        GameControllerScript._wxLogin = 0; // the withdraw page starts the WeChat login
        game.ShowSplashAd();
        Assert.Equal(1, Logged("[Ads] splash shown"));
        GameControllerScript.VideoTimer_Action(KaiPingEnum.wxLogin); // as the login's answer does
        EngineHost.RunSeconds(1.1f);
        game.ShowSplashAd();
        Assert.Equal(2, Logged("[Ads] splash shown"));
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Level 5 plays no full-screen video and level 6 plays one. After that, every third result
    /// plays another and resets countPlayNum to 0. While a video is up, _fullScreen is 0 and a
    /// splash is refused.
    /// </summary>
    [Fact]
    public void FullScreenAdAtLevelSixThenEveryThirdResultAndNoSplashMeanwhile()
    {
        GameControllerScript game = TestWorld.InGame();
        // The launch splash's flag is given time to return first, so the later refusal of a splash
        // can only come from the full-screen video.
        EngineHost.RunSeconds(1.1f);
        GameOverScript over = new GameObject("Over").AddComponent<GameOverScript>();

        game.LevelNum = 5;
        over.PalyVodeo();
        Assert.Equal(0, Logged("[Ads] full-screen video shown"));
        game.LevelNum = 6;
        over.PalyVodeo();
        Assert.Equal(1, Logged("[Ads] full-screen video shown"));
        Assert.Equal(0, GameControllerScript._fullScreen);
        game.ShowSplashAd();
        Assert.Equal(1, Logged("[Ads] splash shown"));

        game.LevelNum = 7;
        over.PalyVodeo();
        over.PalyVodeo();
        Assert.Equal(1, Logged("[Ads] full-screen video shown"));
        over.PalyVodeo();
        Assert.Equal(2, Logged("[Ads] full-screen video shown"));
        Assert.Equal(0, over.countPlayNum);
        // Each video shown sends one FullScreenVideo event; results that show no video send none.
        Assert.Equal(2, Analytics.Sent.Count(e => e == "Event:FullScreenVideo"));

        EngineHost.RunSeconds(1.2f);
        Assert.Equal(1, GameControllerScript._fullScreen);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// A popup with OpenFeeADsCript shows a feed ad in its first frame and holds _expressFeed at 0.
    /// Destroying the popup closes the ad on the next frame. The flag is still 0 after 0.8 s and is
    /// 1 by 1.1 s.
    /// </summary>
    [Fact]
    public void FeedAdShowsWhileItsPopupLivesAndClosesWithIt()
    {
        TestWorld.New();
        TestWorld.Launch();
        var popup = new GameObject("Popup");
        popup.AddComponent<OpenFeeADsCript>();
        EngineHost.RunFrame();
        Assert.Equal(1, Logged("[Ads] csj feed ad shown"));
        Assert.Equal(0, GameControllerScript._expressFeed);

        Object.Destroy(popup);
        EngineHost.RunFrame();
        Assert.Equal(1, Logged("[Ads] feed ad closed"));
        EngineHost.RunSeconds(0.8f);
        Assert.Equal(0, GameControllerScript._expressFeed);
        EngineHost.RunSeconds(0.3f);
        Assert.Equal(1, GameControllerScript._expressFeed);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// The download-task button stays hidden until GetMoney_NumCishu reaches 2 and stays shown
    /// after it. Its page is built by hand from the prefab's named children. The two sprites are
    /// fresh objects so that Assert.Same can tell which one the start button shows.
    /// </summary>
    [Fact]
    public void DownloadTaskOpensAfterTwoWithdrawalsAndPaysAThousandCoinsOnceTheAppIsDownloaded()
    {
        GameControllerScript game = TestWorld.InGame();
        TestWorld.AwardPopupPrefab();
        GameObject canvas = EngineHost.Prefab("LoadingAppCanvas");
        var page = TestWorld.Child(canvas, "Page").AddComponent<Loading_TaskPage_Script>();
        page.startLoading_Button = TestWorld.Child(canvas, "Page/Start").AddComponent<Button>();
        TestWorld.Child(canvas, "Page/Start").AddComponent<Image>();
        page.back_Button = TestWorld.Child(canvas, "Page/Back").AddComponent<Button>();
        page.showNum = TestWorld.Child(canvas, "Page/Num").AddComponent<Text>();
        page.GetAward = new Sprite();
        page.StarUI = new Sprite();

        LoadingTask_Script button = TestWorld.DownloadTaskButton();
        Assert.False(button.myImage.enabled);
        LoadingTask_Script.GetMoney_NumCishu = 1;
        Assert.False(button.myImage.enabled);
        LoadingTask_Script.GetMoney_NumCishu = 2;
        Assert.True(button.myImage.enabled && button.loading_Task_Button.enabled);
        LoadingTask_Script.GetMoney_NumCishu = 3; // a later withdrawal

        button.loading_Task_Button.onClick.Invoke();
        EngineHost.RunFrame();
        GameObject opened = GameObject.Find("LoadingAppCanvas(Clone)");
        // Renaming the opened copy lets the Find below catch any second copy made by the same
        // click.
        opened.name = "OpenedPage";
        Assert.Null(GameObject.Find("LoadingAppCanvas(Clone)")); // one page a click
        page = opened.transform.Find("Page").GetComponent<Loading_TaskPage_Script>();
        Image sprite = page.startLoading_Button.GetComponent<Image>();
        Assert.Same(page.StarUI, sprite.sprite);
        // The page shows today's remaining downloads, five before any.
        Assert.Equal("今日剩余: 5次", page.showNum.text);

        int sent = Analytics.Sent.Count, coins = game.RedPackgeNum;
        // The first press starts a download: OnClickDownLoadTask becomes 1 and a CSJ-specific and
        // a general start event are sent. Once Count reaches 1, the button shows GetAward instead
        // of StarUI.
        page.startLoading_Button.onClick.Invoke();
        Assert.Equal(1, AdManager.Get.OnClickDownLoadTask);
        Assert.Equal(new[] { "Event:StartDownLoadCSJTaskNum", "Event:StartDownLoadTaskNum" }, SentSince(sent));
        Assert.True(EngineHost.RunUntil(() => page.Count == 1));
        Assert.Same(page.GetAward, sprite.sprite);

        sent = Analytics.Sent.Count;
        // A press with Count at 1 claims: 1000 coins, one fewer download left today, Count and the
        // sprite back to their start, and the two download events.
        page.startLoading_Button.onClick.Invoke();
        Assert.Equal(coins + 1000, game.RedPackgeNum);
        Assert.Equal(4, Loading_TaskPage_Script.Task_Today_LoadingAppNum);
        Assert.Equal("今日剩余: 4次", page.showNum.text);
        Assert.Equal(0, page.Count);
        Assert.Same(page.StarUI, sprite.sprite);
        Assert.Equal(new[] { "Event:DownLoadCSJTaskNum", "Event:DownLoadTaskNum" }, SentSince(sent));
        EngineHost.RunFrame();
        Assert.Equal("1000", GameObject.Find("ShowGetAwardSinginPage(Clone)/AwardNumberText").GetComponent<Text>().text);
        // The popup's balance line shows the balance before the 1000 were paid.
        Assert.Equal($"当前余额:{coins}红包币≈0.00元", TestWorld.AwardPopup().showMoney_Text.text);

        for (int i = 0; i < 4; i++) // the day's other four, then a sixth is refused
        {
            page.startLoading_Button.onClick.Invoke();
            // Each loop starts a download, waits for Count to return to 1 and claims on the second
            // press. Five paid downloads in all give coins + 5000.
            Assert.True(EngineHost.RunUntil(() => page.Count == 1));
            page.startLoading_Button.onClick.Invoke();
        }
        page.startLoading_Button.onClick.Invoke();
        Assert.Equal("今日下载任务次数已经用完!", TestWorld.Message());
        Assert.Equal(coins + 5000, game.RedPackgeNum);
        Assert.Equal("今日剩余: 0次", page.showNum.text);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Without the install permission, LocationTool reports that the task cannot open. The button
    /// stays hidden even though two withdrawals are saved under GetMoney_NumCishu before it is
    /// made, and even after a third.
    /// </summary>
    [Fact]
    public void DownloadTaskStaysHiddenOnADeviceThatCannotInstall()
    {
        TestWorld.InGame();
        Environment.SetEnvironmentVariable("STANDIN_LACKS_INSTALL_PERMISSION", "1");
        Assert.False(LocationTool.Get.IsCanOpenDownLoadTask);
        PlayerPrefs.SetInt("GetMoney_NumCishu", 2);

        LoadingTask_Script button = TestWorld.DownloadTaskButton();
        Assert.False(button.myImage.enabled);
        Assert.False(button.loading_Task_Button.enabled);
        LoadingTask_Script.GetMoney_NumCishu = 3; // a later withdrawal keeps it hidden
        Assert.False(button.myImage.enabled || button.loading_Task_Button.enabled);
    }

    /// <summary>
    /// Before launch an event is refused: it is logged and not added to Sent. After launch,
    /// SendEvent with an id, SetEventId followed by SendEvent, and the level calls each add one
    /// entry in order. Levels over 200 are sent as 200, so 201 gives FinishLevel:200, while 200
    /// itself is kept. Each event also logs its remark.
    /// </summary>
    [Fact]
    public void AnalyticsStartsBeforeAnyEventAndSendsEventsWithRemarksAndLevelsCappedAt200()
    {
        TestWorld.New();
        StatisticsManager.Get.SendEvent(EventId.WithdrawVideo);
        Assert.Empty(Analytics.Sent);
        Assert.Equal(1, Logged("[Umeng] refused Event:WithdrawVideo: not started"));

        TestWorld.Launch(); // GameControllerScript.Start starts Umeng
        int sent = Analytics.Sent.Count;
        StatisticsManager stats = StatisticsManager.Get;
        stats.SendEvent(EventId.TaskDirectWatchVideo);
        stats.SetEventId(EventId.LuckyDrawVideo);
        stats.SendEvent();
        stats.StartLevel(3);
        stats.FinishLevel(201);
        stats.FailLevel(200);

        Assert.Equal(new[] { "Event:TaskDirectWatchVideo", "Event:LuckyDrawVideo", "StartLevel:3", "FinishLevel:200", "FailLevel:200" }, SentSince(sent));
        Assert.Equal(1, Logged("TaskDirectWatchVideo")); // no remark: the member name
        Assert.Equal(1, Logged(" 抽奖激励视频"));
    }
}
