/*
 * Tests the game's network-facing scripts against a local HTTP server that TestWorld.Server holds.
 * The areas covered are web-time polling and daily resets, offline gold, withdrawal with login and
 * its rules, launch-time calls, the periodic balance upload and APK downloads. Each test builds a
 * world through TestWorld.New, Launch or InGame, drives frames with EngineHost, and waits on
 * static fields, component fields or log lines with RunUntil. Static fields, PlayerPrefs and the
 * STANDIN_SERVER and STANDIN_WX_OPENID environment variables are shared between calls. Unreachable
 * redirects STANDIN_SERVER to a dead port for one call and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class NetworkTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Substring match over every line EngineHost has captured so far, so a line logged earlier in
    /// the same world also satisfies it.
    /// </summary>
    static bool Logged(string part) => EngineHost.LogLines.Any(l => l.Contains(part));

    /// <summary>Makes the call while the server cannot be reached (nothing listens on port 1).</summary>
    static void Unreachable(Action call)
    {
        // Only the call runs while the variable points at the dead port; callers wait for the
        // failure after this returns, so the test relies on the address being taken when the
        // request starts.
        Environment.SetEnvironmentVariable("STANDIN_SERVER", "http://127.0.0.1:1");
        try { call(); }
        finally { Environment.SetEnvironmentVariable("STANDIN_SERVER", "http://127.0.0.1:" + TestWorld.Server.Port); }
    }

    [Fact]
    public void WebTimeKeepsCurrentTimeAndOnlineSecondsAndANewDayResetsEveryDailyCounterOnce()
    {
        TestWorld.New();
        // Seeded before Launch so the counter is seen to continue from 100 rather than start from
        // zero.
        WEBTimeManagerScript.CurrentOnLineTime = 100; // earlier sessions today
        Stopwatch clock = Stopwatch.StartNew();
        GameControllerScript game = TestWorld.Launch();
        var web = game.GetComponent<WEBTimeManagerScript>();

        Assert.True(EngineHost.RunUntil(() => WEBTimeManagerScript.CurrentOnLineTime >= 102));
        // Bounds the climb: reaching 102 must take real time, at most one second per count plus
        // one, so a counter that jumped ahead fails here.
        Assert.True(WEBTimeManagerScript.CurrentOnLineTime <= 101 + clock.Elapsed.TotalSeconds);
        Assert.True(Math.Abs((DateTime.Parse(WEBTimeManagerScript.CurrentTime) - DateTime.Now).TotalSeconds) < 10);
        // The last-online time starts as the session's start time read from the web.
        Assert.Equal(web.startTimer_BeiJing, WEBTimeManagerScript.LastOnLineTime);

        // The last time online was yesterday just before midnight; the counters are used up.
        string yesterday = DateTime.Now.Date.AddMinutes(-1).ToString();
        // One minute before today's midnight, so the next poll sees a change of day.
        WEBTimeManagerScript.LastOnLineTime = yesterday;
        OnLineTimeManagerScript.OnLineGetAwardCount = 4;
        LuckyTruntableControllerScript.LuckyDrowNumber = 0;
        GameControllerScript.ThisTotalVideoNumber = 2;
        GetMoneyMessagerScript.WeatherGetMoney_Today = 1;
        SinginTanhaoShwo.weatherSings = 1;
        game.Today_GetHBNum = 9000;
        Loading_TaskPage_Script.Task_Today_LoadingAppNum = 0;
        PlayGameUIScript.Level_TodayMaxNum = 0;
        OnLineRedPackageScript.getAwardCountOnLine = 5;
        PlayerPrefs.SetInt("count_ssdsd", 1);
        GoWorkPanle.GoToWorkNumber = 0;
        game.OnDayLookVideNum = 7;
        game.ThreeAwardGetBut = 0;
        // Marks daily task 1's progress with the claimed value, which the new day must set back to
        // 0.
        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, 1, TaskDataEnum.progress, 1.3d); // claimed

        // Waits for a poll to overwrite the stale last-online time, which is when the day change
        // is handled.
        Assert.True(EngineHost.RunUntil(() => WEBTimeManagerScript.LastOnLineTime != yesterday));
        Assert.Equal(WEBTimeManagerScript.CurrentTime, WEBTimeManagerScript.LastOnLineTime);
        // Only seconds since the reset can remain, so the bound is the elapsed wall time plus one.
        Assert.InRange(WEBTimeManagerScript.CurrentOnLineTime, 0, (int)clock.Elapsed.TotalSeconds + 1); // the earlier 100 s are dropped
        Assert.Equal(0, OnLineTimeManagerScript.OnLineGetAwardCount);
        Assert.Equal(10, LuckyTruntableControllerScript.LuckyDrowNumber);
        Assert.Equal(30, GameControllerScript.ThisTotalVideoNumber);
        Assert.Equal(0, GetMoneyMessagerScript.WeatherGetMoney_Today);
        Assert.Equal(0, SinginTanhaoShwo.weatherSings);
        Assert.Equal(0, game.Today_GetHBNum);
        Assert.Equal(5, Loading_TaskPage_Script.Task_Today_LoadingAppNum);
        Assert.Equal(60, PlayGameUIScript.Level_TodayMaxNum);
        Assert.Equal(1, OnLineRedPackageScript.getAwardCountOnLine);
        Assert.Equal(0, PlayerPrefs.GetInt("count_ssdsd"));
        Assert.Equal(5, GoWorkPanle.GoToWorkNumber);
        Assert.Equal(0, game.OnDayLookVideNum);
        Assert.Equal(10, game.ThreeAwardGetBut);
        Assert.Equal(0, MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr[0].progress);

        // The next polls of the same day reset nothing.
        LuckyTruntableControllerScript.LuckyDrowNumber = 3;
        string reset = WEBTimeManagerScript.CurrentTime;
        // Waits for one further poll on the same day; LuckyDrowNumber keeping 3 shows the reset
        // ran once and not on every poll.
        Assert.True(EngineHost.RunUntil(() => WEBTimeManagerScript.CurrentTime != reset));
        Assert.Equal(3, LuckyTruntableControllerScript.LuckyDrowNumber);

        // GetWebTimeScript reads the time once.
        var once = new GameObject("WebTime").AddComponent<GetWebTimeScript>();
        Assert.True(EngineHost.RunUntil(() => once.timer_BeiJing != default(DateTime)));
        Assert.True(Math.Abs((once.timer_BeiJing - DateTime.Now).TotalSeconds) < 10);
        // Three more seconds give a repeating reader time to log again; one matching line proves a
        // single read.
        EngineHost.RunSeconds(3);
        Assert.Equal(1, EngineHost.LogLines.Count(l => l.Contains("的 北京时间：")));

        // On an en-US device, in a session that began at 23:00 and runs past midnight (no frames run between).
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
        // Formats a local time as an RFC 1123 GMT string, the form RecordTime is fed here.
        string Gmt(DateTime local) => local.ToUniversalTime().ToString("r");
        web.startTimer_BeiJing = WEBTimeManagerScript.LastOnLineTime = "2026/12/14 23:00:00";
        web.RecordTime(Gmt(new DateTime(2026, 12, 14, 23, 30, 0)));
        Assert.Equal("2026/12/14 23:30:00", WEBTimeManagerScript.CurrentTime);
        // 23:00 to 23:30 is 30 × 60 = 1800 seconds.
        Assert.Equal(1800, WEBTimeManagerScript.CurrentOnLineTime);
        web.RecordTime(Gmt(new DateTime(2026, 12, 15, 0, 30, 0))); // a new day: the online seconds start again
        // Passing midnight resets the count instead of giving 5400 seconds from 23:00.
        Assert.Equal(0, WEBTimeManagerScript.CurrentOnLineTime);
        web.RecordTime(Gmt(new DateTime(2026, 12, 15, 0, 31, 0)));
        // Counted from the new day, 00:30 to 00:31 gives 60 seconds, not 5460 from 23:00.
        Assert.Equal(60, WEBTimeManagerScript.CurrentOnLineTime);
        Assert.Empty(EngineHost.Exceptions);
    }

    static OFFLineGetAwardScript OfflineAwardPage()
    {
        // Kept inactive while fields are wired; AddComponent on an inactive object defers Awake
        // until SetActive(true), so the script starts with its buttons and texts already set.
        var page = new GameObject("OFFLineAwardCanvas");
        page.SetActive(false);
        var award = page.AddComponent<OFFLineGetAwardScript>();
        award.oneGetAward_But = TestWorld.Child(page, "One").AddComponent<Button>();
        award.ThreeGetAward_But = TestWorld.Child(page, "Three").AddComponent<Button>();
        award.onGetAward = TestWorld.Child(page, "Close");
        award.onGetAward.AddComponent<Button>();
        award.onGetAward.AddComponent<Text>();
        award.showGoldNum = TestWorld.Child(page, "Gold").AddComponent<Text>();
        page.SetActive(true);
        // One frame lets Start run and fill the shown gold text before the caller reads it.
        EngineHost.RunFrame();
        return award;
    }

    [Fact]
    public void TwoHoursAwayPaysSixtyMinutesOfOfflineGoldAndClaimingOncePaysIt()
    {
        TestWorld.New();
        // Two hours before launch, more than the 60 minutes the award pays for.
        PlayerPrefs.SetString("CurrentTime", DateTime.Now.AddHours(-2).ToString());
        GameControllerScript game = TestWorld.Launch();
        game.OFFLineNum = 3;

        int start = Time.frameCount;
        Assert.True(EngineHost.RunUntil(() => Scene == "LoadGame"));
        // At least 100 frames before the LoadGame scene shows the move is not immediate.
        Assert.True(Time.frameCount - start >= 100); // the loading bar fills first
        // 60 minutes × (OFFLineNum 3 + 4) = 420 gold.
        Assert.Equal(60 * (3 + 4), WeatherLoadPageOffLine.goldNum);

        OFFLineGetAwardScript award = OfflineAwardPage();
        Assert.Equal("420", award.showGoldNum.text);
        award.oneGetAward_But.onClick.Invoke();
        EngineHost.RunFrame();
        // A fresh world starts with no gold, so one claim leaves exactly the 420 shown, and the
        // page moves on to GameScene.
        Assert.Equal(420, game.GoldNum);
        Assert.Equal("GameScene", Scene);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ClaimingOfflineGoldThreeTimesGoesThroughTheRewardedVideo()
    {
        GameControllerScript game = TestWorld.InGame();
        WeatherLoadPageOffLine.goldNum = 100;
        OfflineAwardPage().ThreeGetAward_But.onClick.Invoke();
        // The wait ends when gold reads 300, three times the 100 offered, after the video flow
        // completes.
        Assert.True(EngineHost.RunUntil(() => game.GoldNum == 300));
        Assert.Equal(LookVideoEnumKing.OFFLineGoldLookVideo, AdvertisingGetAwardScript.lookvideoKing);
    }

    [Fact]
    public void OfflineMinutesAcrossAnHourAndTheWebDateForms()
    {
        TestWorld.New();
        PlayerPrefs.SetString("CurrentTime", "2026/3/14 09:50:00");
        GameControllerScript game = TestWorld.Launch();
        var web = game.GetComponent<WEBTimeManagerScript>();
        // Stops the web-time polling so it cannot replace the CurrentTime written next.
        web.StopAllCoroutines(); // the test writes the web time itself
        PlayerPrefs.SetString("CurrentTime", "2026/3/14 10:10:00");
        EngineHost.RunFrame();
        Assert.Equal(20 * 5, WeatherLoadPageOffLine.goldNum); // 20 minutes, not 60 + 40

        DateTime utc = new DateTime(2026, 3, 14, 5, 36, 15, DateTimeKind.Utc);
        // The same instant, 05:36:15 UTC, in three forms: GMT, a +0800 offset, and GMT+0800; each
        // must map to the same local time.
        Assert.Equal(utc.ToLocalTime(), web.GMT2Local("Sat, 14 Mar 2026 05:36:15 GMT"));
        Assert.Equal(utc.ToLocalTime(), web.GMT2Local("Sat, 14 Mar 2026 13:36:15 +0800"));
        Assert.Equal(utc.ToLocalTime(), web.GMT2Local("Sat, 14 Mar 2026 13:36:15 GMT+0800"));
        // Unparseable text yields DateTime.MinValue rather than an exception.
        Assert.Equal(DateTime.MinValue, web.GMT2Local("not a date"));
    }

    /// <summary>The withdraw page (UI/UIPage/RedPackage/GetMoney) with the 0.3 and 10 yuan toggles, opened.</summary>
    static GetMoneyMessagerScript OpenWithdrawPage()
    {
        GameObject prefab = EngineHost.Prefab("UI/UIPage/RedPackage/GetMoney");
        GameObject panel = TestWorld.Child(prefab, "WithdrawPanel");
        var script = panel.AddComponent<GetMoneyMessagerScript>();
        script.head = TestWorld.Child(panel, "Head");
        script.withdrawDeposit_Button = TestWorld.Child(panel, "Withdraw").AddComponent<Button>();
        script.showMoney_Text = TestWorld.Child(panel, "Money").AddComponent<Text>();
        script.back_Button = TestWorld.Child(panel, "Back").AddComponent<Button>();
        script.DaiJinQUan = TestWorld.Child(panel, "Ticket").AddComponent<Text>();
        foreach (string amount in new[] { "NewPeopleMoneyButton/0.3", "MoneyButtons/10" })
        {
            GameObject toggle = TestWorld.Child(panel, amount);
            toggle.AddComponent<Toggle>();
            // Each toggle's text is its own name, so the amount the page sees is "0.3" or "10".
            TestWorld.Child(toggle, "Text").AddComponent<Text>().text = toggle.name;
            TestWorld.Child(toggle, "Image");
            toggle.AddComponent<SelectMoneySumScript>();
        }
        // The main screen's download-task button, which WXQuery's record count unlocks.
        TestWorld.DownloadTaskButton();

        GameObject page = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoney"));
        EngineHost.RunFrame();
        // A frame has run, so the clone's scripts have started before the caller reads them.
        return page.transform.Find("WithdrawPanel").GetComponent<GetMoneyMessagerScript>();
    }

    static string Press(GetMoneyMessagerScript page)
    {
        page.withdrawDeposit_Button.onClick.Invoke();
        EngineHost.RunFrame();
        // Returns the message shown after one frame, the result of the page's checks.
        return TestWorld.Message();
    }

    /// <summary>
    /// Looks under the instantiated clone, the copy OpenWithdrawPage returns.
    /// </summary>
    static Toggle Amount(string path) => GameObject.Find("GetMoney(Clone)/WithdrawPanel/" + path).GetComponent<Toggle>();

    [Fact]
    public void WithdrawLogsInThroughWeChatPaysOnceADayByTheRulesAndAReinstallSyncsTheBalance()
    {
        GameControllerScript game = TestWorld.InGame();
        string openid = Environment.GetEnvironmentVariable("STANDIN_WX_OPENID");
        game.RedPackgeNum = 5000;
        GetMoneyMessagerScript page = OpenWithdrawPage();
        // 5000 units show as "0.50", i.e. 10000 units per yuan.
        Assert.Equal("0.50", page.showMoney_Text.text);

        // No token yet: WeChat login through WXTool → setstring → WXSion.
        page.withdrawDeposit_Button.onClick.Invoke();
        // Nothing is logged in on the same frame as the click; login completes only over later
        // frames.
        Assert.Equal(0, GameControllerScript._wxLogin);
        Assert.True(EngineHost.RunUntil(() => WXMenagerScript.WXToken != "00000" && WXMenagerScript.WXIcon != null));
        Assert.StartsWith(openid + ".", WXMenagerScript.WXCode);
        Assert.Equal("微信用户" + openid.Substring(0, 6), WXMenagerScript.WXName);
        Assert.EndsWith("/avatar/" + openid + ".png", WXMenagerScript.WXIconUrl);
        Assert.True(EngineHost.RunUntil(() => GameControllerScript._wxLogin == 1)); // 1 s after the login's answer
        // Each run waits for a new passport, then for the video count to change, so both calls
        // reached the server before the next run.
        void Video() // the server's part of a watched video (AdManager: GetPassportNow, then PostVerify)
        {
            string passport = WXMenagerScript.WXpassport;
            int count = GameControllerScript.TotalVideoNumber;
            HttpTool.httpTool.GetPassportNow();
            Assert.True(EngineHost.RunUntil(() => WXMenagerScript.WXpassport != passport));
            HttpTool.httpTool.PostVerify(0);
            Assert.True(EngineHost.RunUntil(() => GameControllerScript.TotalVideoNumber != count));
        }
        // Eight verified videos, the number the video page later names for 0.3 yuan.
        for (int i = 0; i < 8; i++) Video();

        // The balance reaches the server as the 300 s upload does; a new user's first 0.3 yuan pays at once.
        HttpTool.httpTool.UploadingHbMoney(game.RedPackgeNum);
        Assert.True(EngineHost.RunUntil(() => Logged("v2/game/data/set")));
        // The 0.3 toggle is switched on while the culture writes decimals with a comma; the
        // culture is restored before the press.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // a device that writes 0,3
        Amount("NewPeopleMoneyButton/0.3").isOn = true;
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("zh-CN");
        page.withdrawDeposit_Button.onClick.Invoke();
        Assert.True(EngineHost.RunUntil(() => TestWorld.Message() == "提现成功"));
        // 5000 − 0.3 yuan × 10000 = 2000 units, shown as "0.20".
        Assert.Equal(2000, game.RedPackgeNum);
        Assert.Equal("0.20", page.showMoney_Text.text);
        Assert.Equal(1, GetMoneyMessagerScript.WeatherGetMoney_Today);
        int server = -1;
        HttpTool.httpTool.GetHbMoney((diamond, today) => server = diamond);
        Assert.True(EngineHost.RunUntil(() => server >= 0));
        // The server's balance matches the local one after the withdrawal.
        Assert.Equal(2000, server);
        List<HttpTool.query> records = null;
        HttpTool.httpTool.WXQuery(list => records = list);
        Assert.True(EngineHost.RunUntil(() => records != null));
        // Exactly one record, with the fee in hundredths of a yuan: 0.3 yuan is 30.
        Assert.Equal(30, Assert.Single(records).fee);

        // The rules, in the order the page checks them.
        Assert.Equal("余额不足!", Press(page));
        GameControllerScript.countRedPackgeNum = 1;
        game.RedPackgeNum = 120000;
        // Balance is now 12 yuan and WeatherGetMoney_Today is still 1 from the withdrawal, so the
        // daily limit answers next.
        Assert.Equal("每日可提现一次,请明日再来!", Press(page));
        // Clearing the daily flag lets the press reach the video-count check, which opens the
        // video page built below.
        GetMoneyMessagerScript.WeatherGetMoney_Today = 0;
        GameObject videoPage = EngineHost.Prefab("UI/UIPage/RedPackage/GetMoneyLooKVideoPanelCanvas");
        GameObject panel = TestWorld.Child(videoPage, "Panel");
        var look = panel.AddComponent<GetMoneyXianZhiLookVideo>();
        look.lookVideo_Button = TestWorld.Child(panel, "Look").AddComponent<Button>();
        look.bcak_Button = TestWorld.Child(panel, "Back").AddComponent<Button>();
        look.showTextNum = TestWorld.Child(panel, "Need").AddComponent<Text>();
        look.showText_CurrentNum = TestWorld.Child(panel, "Current").AddComponent<Text>();
        TestWorld.Child(panel, "BgImage/LookVideoNum").AddComponent<Text>();
        page.withdrawDeposit_Button.onClick.Invoke();
        EngineHost.RunFrame();
        // The page opened by the press is the instantiated clone, so its component is fetched
        // again.
        look = GameObject.Find("GetMoneyLooKVideoPanelCanvas(Clone)/Panel").GetComponent<GetMoneyXianZhiLookVideo>();
        Assert.Equal("提现0.3元至少需要观看8次视频", look.showTextNum.text);
        Video(); // the server counts the videos since the withdrawal
        Assert.Equal("当前观看次数<color=red>1</color> 次", look.showText_CurrentNum.text);
        GameControllerScript.TotalVideoNumber = 300;
        Amount("MoneyButtons/10").isOn = true;
        // With 300 videos and the 10 yuan toggle, the last check refuses, and the balance stays at
        // 120000.
        Assert.Equal("该提现通道繁忙,请使用其他通道提现", Press(page));
        Assert.Equal(120000, game.RedPackgeNum);
        Assert.Empty(EngineHost.Exceptions);

        // Reinstall, same WeChat user, today's coin cap reached: the login syncs the server's balance once.
        game = TestWorld.InGame();
        Environment.SetEnvironmentVariable("STANDIN_WX_OPENID", openid);
        game.Today_GetHBNum = 10000;
        page = OpenWithdrawPage();
        page.withdrawDeposit_Button.onClick.Invoke();
        // The login replaces the local balance with the server's 2000 left after the earlier
        // withdrawal.
        Assert.True(EngineHost.RunUntil(() => game.RedPackgeNum == 2000));
        Assert.Equal(1, WXMenagerScript.WXHasWithdrawal);
        Assert.Equal(0, GameControllerScript.countRedPackgeNum);
        Assert.Equal("0.20", page.showMoney_Text.text);
        // Two withdrawal-related counts are seen after the sync.
        Assert.True(EngineHost.RunUntil(() => LoadingTask_Script.GetMoney_NumCishu == 2));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void LaunchCallsAdCountsAndTheUpdateCheckReachTheServer()
    {
        TestWorld.New();
        GameControllerScript game = TestWorld.Launch();
        HttpTool tool = game.GetComponent<HttpTool>();
        // Launch must obtain an ad token, check for updates and fetch web data before the checks
        // below.
        Assert.True(EngineHost.RunUntil(() => tool.AdToken != "" && Logged("RefreshApk") && Logged("获网络数据")));
        Assert.True(Logged("SendMsg:  https://api.redpacket.example:15003/stat/newuser"));
        // Reads a private int[] field of the AdManager instance by reflection; a renamed field
        // makes GetField return null and the read throw.
        int[] Config(string name) => (int[])typeof(AdManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AdManager.Get);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Config("rank"));
        Assert.Equal(new[] { 3, 2, 1, 1, 1 }, Config("eachNum"));
        Assert.Equal(new[] { 30, 20, 10, 10, 10 }, Config("maxTime"));

        // A call that gets no answer does not run its callback.
        bool answered = false;
        Unreachable(() => tool.RefreshWebData(() => answered = true));
        Assert.True(EngineHost.RunUntil(() => Logged("error receiving.")));
        // Two extra frames give a late callback a chance to run before asserting it did not.
        EngineHost.RunFrames(2);
        Assert.False(answered);

        tool.SendAds();
        tool.SendAds();
        // Two calls are sent as a view count of 2, so counts accumulate between sends.
        Assert.True(EngineHost.RunUntil(() => Logged("\"views\":2")));

        EngineHost.Prefab("UIPrefab/UpDataCanvas");
        // Raised only for this check and restored in finally so later tests see version 104.
        TestWorld.Server.ApkVersion = 105;
        try
        {
            tool.RefreshApk();
            Assert.True(EngineHost.RunUntil(() => WeatherLoadPageOffLine.CountLoadSceneUpNewApk == 1));
        }
        finally
        {
            TestWorld.Server.ApkVersion = 104;
        }
        // The newer version and its download address are stored, and the update canvas is opened.
        Assert.Equal(105, GameControllerScript.versionsDownLoadOK);
        Assert.Equal("http://127.0.0.1:" + TestWorld.Server.Port + "/apk/football.apk", GameControllerScript.DownLoadApkUrl);
        Assert.NotNull(GameObject.Find("UpDataCanvas(Clone)"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AccountCallsUploadEveryFiveMinutesReadTheBalanceAndCountVerifiedVideos()
    {
        GameControllerScript game = TestWorld.InGame();
        HttpTool tool = HttpTool.httpTool;
        tool.WXSion(Environment.GetEnvironmentVariable("STANDIN_WX_OPENID") + ".1");
        // Waiting for the icon means the login and the icon fetch that follows it are finished.
        Assert.True(EngineHost.RunUntil(() => WXMenagerScript.WXIcon != null)); // WXGetIcon after the login

        game.RedPackgeNum = 1234;
        EngineHost.RunSeconds(290);
        // 290 s without an upload, then one within the next 15 s, places the period at about 300
        // s.
        Assert.False(Logged("v2/game/data/set"));
        EngineHost.RunSeconds(15);
        Assert.True(EngineHost.RunUntil(() => Logged("v2/game/data/set")));
        int diamond = -1, today = -1, max = -1;
        tool.GetHbMoney((d, t) => { diamond = d; today = t; });
        Assert.True(EngineHost.RunUntil(() => diamond >= 0));
        tool.GetHBMaxNumber(t => max = t);
        Assert.True(EngineHost.RunUntil(() => max >= 0));
        // Balance, today's amount and the maximum all read back the uploaded 1234.
        Assert.Equal(new[] { 1234, 1234, 1234 }, new[] { diamond, today, max });

        tool.GetPassportNow();
        Assert.True(EngineHost.RunUntil(() => WXMenagerScript.WXpassport != null));
        tool.PostVerify(0);
        // One verified video raises the count to 1.
        Assert.True(EngineHost.RunUntil(() => GameControllerScript.TotalVideoNumber == 1));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheApkDownloadIsSavedUnderDownLoadApkAndCalledBackWithItsPath()
    {
        TestWorld.New();
        string url = "http://127.0.0.1:" + TestWorld.Server.Port + "/apk/football.apk";
        string path = null, again = null;
        DownLoadTool.Get.LoadFile(url, "105", p => path = p);
        Assert.True(EngineHost.RunUntil(() => path != null));
        // The file name is the URL's name with the version inserted before the extension:
        // football.apk and "105" give football105.apk.
        Assert.Equal(Path.Combine(Application.persistentDataPath, "DownLoadApk", "football105.apk"), path);
        Assert.Equal("APK stand-in for /apk/football.apk", File.ReadAllText(path));

        DownLoadTool.Get.LoadFile(url, "105", p => again = p); // already there: the same path at once
        // Checked with no frames run, so an existing file's path is returned synchronously.
        Assert.Equal(path, again);

        string failed = null; // a failed download saves nothing and calls nothing back
        Unreachable(() => DownLoadTool.Get.LoadFile(url, "106", p => failed = p));
        Assert.True(EngineHost.RunUntil(() => Logged("WebUtils error")));
        EngineHost.RunFrames(2);
        Assert.Null(failed);
        // Neither a file nor a callback is left after the failed download.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "DownLoadApk", "football106.apk")));
    }
}
