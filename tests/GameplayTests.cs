/*
 * xUnit checks of gameplay: state kept across a restart, the daily coin cap, a kick and its
 * result, attribute upgrades, daily and main-line tasks, and sign-in. Pages are assembled from
 * prefabs named by path, with children added through TestWorld.Child and the components and texts
 * their scripts look up. The helpers at the end build the task and reward pages and find rows and
 * labels. Actions go through Button.onClick, and the host runs by frames or seconds before
 * counters, labels and the saved JSON are checked.
 */
using System.Linq;
using Umeng;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// Sets stats, gold, level, offline level, coins, WeChat details and day counters, and checks
    /// that the top bar shows gold and coins. It then restarts and expects every value back, so
    /// each of these setters must store what it sets.
    /// </summary>
    [Fact]
    public void StatsGoldLevelCoinsWeChatAndCountersOutliveARestart()
    {
        GameControllerScript game = TestWorld.InGame();
        game.Force = 4; game.Speed = 5; game.Elastic = 6; game.GoldNum = 700;
        game.LevelNum = 9; game.OFFLineNum = 3; game.RedPackgeNum = 250;
        WXMenagerScript.WXToken = "token-1"; WXMenagerScript.WXName = "小明"; WXMenagerScript.WXIconUrl = "http://icon/1.png";
        game.OnDayLookVideNum = 2;
        GoWorkPanle.GoToWorkNumber = 3;
        Assert.Equal("700", Label("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.Equal("250", Label("GameSceneCanvas/Up/RedPackgeBGImage/Text"));

        TestWorld.Relaunch();
        // Launch returns a new GameControllerScript, so the checks below read values restored from
        // storage, not the old object.
        game = TestWorld.Launch();

        Assert.Equal(new[] { 4, 5, 6, 700, 9, 3, 250 }, new[] { game.Force, game.Speed, game.Elastic, game.GoldNum, game.LevelNum, game.OFFLineNum, game.RedPackgeNum });
        Assert.Equal(new[] { "token-1", "小明", "http://icon/1.png" }, new[] { WXMenagerScript.WXToken, WXMenagerScript.WXName, WXMenagerScript.WXIconUrl });
        Assert.Equal(2, game.OnDayLookVideNum);
        Assert.Equal(3, GoWorkPanle.GoToWorkNumber);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// With 9950 of the day's coins already counted there is room for 50 but not for 100: raising
    /// RedPackgeNum from 0 to 100 is refused with a message, while 50 fits. countRedPackgeNum at 1
    /// lets one change through past the cap and is used up by it. The next change, +50 to 150, is
    /// refused again, and the saved JSON keeps 100.
    /// </summary>
    [Fact]
    public void CoinsStopAtTheDailyCapAndOneChangeCanBeLetThrough()
    {
        GameControllerScript game = TestWorld.InGame();
        game.Today_GetHBNum = 9950;

        game.RedPackgeNum = 100;
        Assert.Equal(0, game.RedPackgeNum);
        Assert.Equal("已到每日红包币获取上限!", TestWorld.Message());
        game.RedPackgeNum = 50; // the refused 100 did not count: 50 still fits
        Assert.Equal(50, game.RedPackgeNum);

        GameControllerScript.countRedPackgeNum = 1;
        game.RedPackgeNum = 100;
        Assert.Equal(100, game.RedPackgeNum);
        Assert.Equal(0, GameControllerScript.countRedPackgeNum);
        Assert.Equal("100", Label("GameSceneCanvas/Up/RedPackgeBGImage/Text"));

        game.RedPackgeNum = 150;
        Assert.Equal(100, game.RedPackgeNum);
        Assert.Equal(100, MyToolsScript.Instance.JsonController.ReadLitJson().RedPackge);
    }

    [Fact]
    public void AKickAimsAtTheLevelDistanceAndTheRestingBallPassesOrFailsTheLevel()
    {
        GameControllerScript game = TestWorld.InGame();
        game.LevelNum = 3; game.Force = 2; game.Speed = 3; game.Elastic = 4;
        EngineHost.Prefab("UI/UIPage/ClearingWinRedPackageCanvas");
        EngineHost.Prefab("UI/UIPage/ClearingLoseCanvas");
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraRotationScript>();
        camera.AddComponent<CameraMoceScript>();
        var ball = new GameObject("FootBall") { tag = "Ball" };
        Rigidbody rig = ball.AddComponent<Rigidbody>();
        BallMoveScript move = ball.AddComponent<BallMoveScript>();
        ball.AddComponent<GameOverScript>().rig = rig;
        // 2700°/s: the pointer stands at 45° of 60 after one frame, pointer score 4.
        TestWorld.Child(new GameObject("DirectionBoard"), "Pointer").AddComponent<PointerMoveScript>().swingSpeed = 2700;
        GameIsOkScript board = new GameObject("PlayBoard").AddComponent<GameIsOkScript>();
        board.zhedang = board.gameObject.AddComponent<Image>();
        board.zhedang.enabled = false;
        EngineHost.RunFrame();

        board.OnPointerClick(null);

        // 230 + 15·2 + 2 + 3 + 4 = 269, and 269 × 0.8 = 215.2, which is kept as 215.
        Assert.Equal((int)((230 + 15 * 2 + 2 + 3 + 4) * 0.8f), move._targetDistance);
        Assert.True(game.FootBallMove && board.zhedang.enabled);
        Assert.Equal(59, PlayGameUIScript.Level_TodayMaxNum);
        Assert.Contains("StartLevel:3", Analytics.Sent);

        ball.transform.position = new Vector3(0, 0, 400.7f); // rests past 360 + 15·2
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(4, game.LevelNum);
        Assert.Equal(160, game.GoldNum); // 400 · 0.4
        Assert.Equal(1, game.OnDayAccomplishLevel);
        Assert.NotNull(GameObject.Find("ClearingWinRedPackageCanvas(Clone)"));
        Assert.Contains("FinishLevel:3", Analytics.Sent);

        // FootBallMove is set again so the next resting position is judged as a new kick. The
        // level is now 4, so the target is 360 + 15·3 = 405.
        game.FootBallMove = true;
        ball.transform.position = new Vector3(0, 0, 300.2f); // short of 360 + 15·3
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(4, game.LevelNum);
        // A failed level still pays 0.4 of the distance: 300 × 0.4 = 120, and 160 + 120 = 280.
        Assert.Equal(280, game.GoldNum);
        Assert.NotNull(GameObject.Find("ClearingLoseCanvas(Clone)"));
        Assert.Equal("FailLevel:4", Analytics.Sent.Last());
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Builds the attribute tabs and the upgrade panel by hand. With enough gold an upgrade is paid
    /// in gold. With too little, the press plays a video instead: Force still rises, gold stays the
    /// same and ForceCountLookVideoing is saved as 1.
    /// </summary>
    [Fact]
    public void AnUpgradeCostsGoldOrAVideo()
    {
        GameControllerScript game = TestWorld.InGame();
        GameObject bg = GameObject.Find("GameSceneCanvas/AttributeLevelBG");
        var attributes = bg.AddComponent<AttributeScript>();
        attributes.force_But = Tab(bg, "ForceBut");
        attributes.speed_But = Tab(bg, "SpeedBut");
        attributes.elasticity_But = Tab(bg, "ElasticityBut");
        attributes.offline_But = Tab(bg, "OFFLineBut");
        attributes.hand_ZhiYin = TestWorld.Child(bg, "Hand");
        GameObject panel = EngineHost.Prefab("UI/GameSceneUI/ShowAttributImage");
        panel.AddComponent<RectTransform>();
        panel.AddComponent<KingAttriScript>();
        panel.AddComponent<UpAttributeScript>();
        TestWorld.Child(panel, "UpLevelBut").AddComponent<Button>();
        TestWorld.Child(panel, "UpLevelBut").AddComponent<Image>();
        foreach (string text in new[] { "UpLevelBut/GoldUpLevelNumText", "ShowLevelText", "Text" })
            TestWorld.Child(panel, text).AddComponent<Text>();
        EngineHost.RunSeconds(0.2f); // the force panel opens 0.1 s after the start
        // Panel and Cost look the panel up on each call, so they read whichever copy is under bg
        // at that moment.
        Transform Panel() => bg.transform.Find("ShowAttributImage(Clone)");
        string Cost() => Panel().Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text;

        Assert.Equal("32", Cost()); // (1 + 0.01·1)·2·1 + 30
        game.GoldNum = 100;
        Panel().Find("UpLevelBut").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, game.Force);
        Assert.Equal(68, game.GoldNum);
        EngineHost.RunFrame();
        // At Force 2: (1 + 0.01·2)·2·2 + 30 = 34.08, shown as 34.
        Assert.Equal("34", Cost());

        game.GoldNum = 10;
        Panel().Find("UpLevelBut").GetComponent<Button>().onClick.Invoke();
        Assert.True(EngineHost.RunUntil(() => game.Force == 3));
        Assert.Equal(10, game.GoldNum);
        Assert.Equal(1, PlayerPrefs.GetInt("ForceCountLookVideoing"));

        game.Force = 100;
        // Pressing the force tab with Force at 100 and running a frame is expected to refresh the
        // cost text.
        attributes.force_But.GetComponent<Button>().onClick.Invoke();
        EngineHost.RunFrame();
        Assert.Equal("430", Cost()); // 2·100 + 230 from level 100
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Waits for web time, then sets day counters and expects the badge to count the claimable
    /// tasks. It then checks each way out of a row: a ×3 claim refused while a video plays, a ×1
    /// claim on the reward page, the forced-video page, the wheel, and task 5's video with its
    /// two-minute wait and daily limit.
    /// </summary>
    [Fact]
    public void DailyTasksFollowTheDayCountersAndPayWhenClaimed()
    {
        GameControllerScript game = TestWorld.InGame();
        Assert.True(EngineHost.RunUntil(() => WEBTimeManagerScript.CurrentTime != null));
        var badge = new GameObject("TaskBut");
        Text badgeText = TestWorld.Child(badge, "AccomplishImage/ShowAccNumText").AddComponent<Text>();
        badge.AddComponent<NewAccomplisTaskScript>();
        game.OnDayAccomplishLevel = 3; // task 1: 3 levels
        game.OnDayLuckyNum = 1;        // task 3: 1 of 3 spins
        game.OnDayLookVideNum = 5;     // task 4: 5 videos
        Assert.Equal("3", badgeText.text); // tasks 1, 4 and 5
        TaskPagePrefabs();
        AwardPagePrefab();
        EngineHost.Prefab("UI/Task/ShowEveryTaskGetAwardSinginPage");
        EngineHost.Prefab("UI/UIPage/LuckTurntableCanvas");
        MyToolsScript.Instance.CreatUGUI(UINameEnum.TaskPageCanvas);
        EngineHost.RunFrames(2);

        // The three claimable tasks, 5, 4 and 1, come before the unfinished 3 and 2.
        Assert.Equal(new[] { 5, 4, 1, 3, 2 }, Rows().Select(r => r.ID));
        Assert.Equal("1/3", Row(3).transform.Find("TaskProgressNumText").GetComponent<Text>().text);
        Assert.True(Row(1).getTaskAward.activeSelf && Row(3).gotoAccomplishTask.activeSelf);

        Press(Row(1).getTaskAward); // ×3 while another video still plays: no video, the task stays to claim
        EngineHost.RunFrame();
        // count at 1 marks a video already playing, so the ×3 button is refused; it is set back to
        // 0 before the next claim.
        AdvertisingGetAwardScript.count = 1;
        Press(GameObject.Find("CongratulationPackge(Clone)/DoubleAwardGetBut"));
        Assert.Equal("广告未加载!", TestWorld.Message());
        Assert.Equal(1, MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr[0].progress);
        AdvertisingGetAwardScript.count = 0;
        // The refused page is destroyed so that the next claim's Find meets only the new reward
        // page.
        Object.Destroy(GameObject.Find("CongratulationPackge(Clone)"));
        EngineHost.RunFrame();
        ClaimOnTheRewardPage(Row(1), "100"); // picktype 0: the reward page
        Assert.Equal(100, game.RedPackgeNum);
        Assert.Equal("2", badgeText.text);
        Assert.True(Row(1).UpGetAward.activeSelf);

        Press(Row(4).getTaskAward); // picktype 1: the forced-video page
        Assert.NotNull(GameObject.Find("ShowEveryTaskGetAwardSinginPage(Clone)"));
        Assert.Equal(4, EveryDayTaskGetAwardKing.EveryTaskID);
        Press(Row(3).gotoAccomplishTask); // "go" on the wheel task
        Assert.NotNull(GameObject.Find("LuckTurntableCanvas(Clone)"));

        Press(Row(5).getTaskAward); // type 4: a video, then 2 minutes before the next
        Assert.True(EngineHost.RunUntil(() => game.OnDayButtonLookVideo == 1));
        EngineHost.RunFrames(2);
        // Task 5 pays 30: 100 + 30.
        Assert.Equal(130, game.RedPackgeNum);
        Assert.Equal(29, GameControllerScript.ThisTotalVideoNumber);
        Assert.Equal("2", badgeText.text); // tasks 4 and 5
        // StartsWith accepts 01 : 50 to 01 : 59, so a frame or two of elapsed time does not fail
        // the check.
        Assert.StartsWith("01 : 5", Row(5).getTaskAward.transform.Find("ButtonBG/DownTimeBGImage/Text").GetComponent<Text>().text);
        Assert.False(Row(5).getTaskAward.GetComponent<Button>().enabled);
        // A poll that skips second 119 still gives the buttons back.
        PlayerPrefs.SetString("ButtonTimerTask", System.DateTime.Parse(WEBTimeManagerScript.CurrentTime).AddSeconds(-125).ToString());
        EngineHost.RunFrame();
        Assert.True(Row(5).getTaskAward.GetComponent<Button>().enabled);
        Assert.False(PlayerPrefs.HasKey("ButtonTimerTask"));

        game.OnDayButtonLookVideo = 9; // the tenth video claims the task for the day
        EngineHost.RunFrame();
        Press(Row(5).getTaskAward);
        Assert.True(EngineHost.RunUntil(() => game.OnDayButtonLookVideo == 10));
        EngineHost.RunFrames(2);
        // 130 + 30 for the tenth video.
        Assert.Equal(160, game.RedPackgeNum);
        // After the day's tenth video the row shows its claimed mark and hides the claim button.
        Assert.True(Row(5).UpGetAward.activeSelf && !Row(5).getTaskAward.activeSelf);
        Assert.Equal("1", badgeText.text); // task 4
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Level 12 means 11 levels cleared, so the first two main-line tasks are done and the third is
    /// not. Opening the main-line tab saves progress 1, 1, 0 and counts two claimable tasks. Each
    /// claim must lower that count, and none may pay twice.
    /// </summary>
    [Fact]
    public void MainLineTasksCountClearedLevelsAndAClaimPaysOnce()
    {
        GameControllerScript game = TestWorld.InGame();
        game.LevelNum = 12; // 11 cleared: tasks 1 (level 5) and 2 (level 10)
        TaskPagePrefabs();
        AwardPagePrefab();
        MyToolsScript.Instance.CreatUGUI(UINameEnum.TaskPageCanvas);
        EngineHost.RunFrames(2);
        Press(GameObject.Find("TaskPageCanvas(Clone)/TaskHomePage/TaskBGImage/ButBGImage/LineTaskBut")); // the main-line tab
        EngineHost.RunFrames(2);
        Assert.Equal(2, game.HaveNewLineTaskAccomplish);
        Assert.Equal(new double[] { 1, 1, 0 }, MyToolsScript.Instance.JsonController.ReadLitJson().lineArr.Take(3).Select(t => t.progress));
        Assert.Equal(10, Rows().Length);
        Assert.True(Row(2).getTaskAward.activeSelf && Row(3).gotoAccomplishTask.activeSelf);

        ClaimOnTheRewardPage(Row(2), "150");
        Assert.Equal(150, game.RedPackgeNum);
        Assert.Equal(1, game.HaveNewLineTaskAccomplish);
        Assert.True(Row(2).UpGetAward.activeSelf);

        Press(Row(1).getTaskAward); // ×3 by video: the page closes, so its Next cannot pay again
        EngineHost.RunFrame();
        Press(GameObject.Find("CongratulationPackge(Clone)/DoubleAwardGetBut"));
        // 450 = 150 from task 2 plus 3 × 100 for task 1.
        Assert.True(EngineHost.RunUntil(() => game.RedPackgeNum == 450));
        EngineHost.RunFrames(2);
        Assert.Null(GameObject.Find("CongratulationPackge(Clone)"));
        Assert.True(Row(1).UpGetAward.activeSelf);
        // Recounting after both claims finds nothing left to claim.
        game.LineTaskProgress();
        Assert.Equal(0, game.HaveNewLineTaskAccomplish);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Builds the sign-in board and day cells by hand. OpenBoard destroys any old board and opens a
    /// fresh one, so each check reads the state anew. The first claim by video pays 3 × 50,
    /// disables the button and marks the daily sign-in task done. Backdating LastSingInTime by a
    /// day enables the button again.
    /// </summary>
    [Fact]
    public void SignInPaysTheDayOnceADayAndThreeTimesByVideo()
    {
        GameControllerScript game = TestWorld.InGame();
        Assert.True(EngineHost.RunUntil(() => WEBTimeManagerScript.CurrentTime != null));
        AwardPagePrefab();
        GameObject canvas = EngineHost.Prefab("UI/UIPage/SinginCanvas");
        GameObject claim = TestWorld.Child(canvas, "SinginBGImage/GetSingINAwardBUT");
        claim.AddComponent<Button>();
        claim.AddComponent<SingInbutScript>();
        TestWorld.Child(claim, "Image");
        TestWorld.Child(canvas, "SinginBGImage/SingInBG").AddComponent<CreatSingInScript>();
        foreach (string path in new[] { "UI/SingInUI/SingIn", "UI/SingInUI/SingInSeven" })
        {
            GameObject day = EngineHost.Prefab(path);
            day.AddComponent<RectTransform>();
            day.AddComponent<Image>();
            var cell = day.AddComponent<SIngIDSetScript>();
            cell.showDayNum = TestWorld.Child(day, "Day").AddComponent<Text>();
            cell.award = TestWorld.Child(day, "Award").AddComponent<Text>();
            TestWorld.Child(day, "RedBackground/AccomplishSinginImage").SetActive(false);
        }
        Button OpenBoard()
        {
            Object.Destroy(GameObject.Find("SinginCanvas(Clone)"));
            EngineHost.RunFrame();
            GameObject board = MyToolsScript.Instance.CreatUGUI(UINameEnum.SinginCanvas);
            EngineHost.RunFrames(2);
            return board.transform.Find("SinginBGImage/GetSingINAwardBUT").GetComponent<Button>();
        }

        Button button = OpenBoard();
        Assert.True(button.enabled);
        button.onClick.Invoke();
        EngineHost.RunFrame();
        Press(GameObject.Find("CongratulationPackge(Clone)/DoubleAwardGetBut"));
        Assert.True(EngineHost.RunUntil(() => SingManagerScript.SingInNumber == 1));
        Assert.Equal(150, game.RedPackgeNum); // 3·50
        Assert.False(button.enabled);
        Assert.False(SingManagerScript.WeatherSinginDay());
        Assert.Equal(1, MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr[1].progress); // the sign-in task is done

        SingManagerScript.LastSingInTime = System.DateTime.Parse(WEBTimeManagerScript.CurrentTime).AddDays(-1).ToString();
        button = OpenBoard();
        Assert.True(button.enabled);
        button.onClick.Invoke();
        EngineHost.RunFrame();
        Press(GameObject.Find("CongratulationPackge(Clone)/NextButton"));
        Assert.Equal(200, game.RedPackgeNum); // day 2 pays 50, not day 3's 60
        Assert.Equal(2, SingManagerScript.SingInNumber);
        Assert.False(button.enabled);

        var pays = new int[7];
        for (int day = 0; day < 7; day++)
        {
            // With SingInNumber d the page shows the pay of day d + 1: SingInNumber 1 shows 50,
            // the pay of day 2, as the claim above paid.
            SingManagerScript.SingInNumber = day;
            GameObject page = MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
            EngineHost.RunFrame();
            pays[day] = int.Parse(page.transform.Find("AwardNumberText").GetComponent<Text>().text);
            Object.Destroy(page);
        }
        // The day pays in order: 50, 50, 60, 60, 80, 80, 100.
        Assert.Equal(new[] { 50, 50, 60, 60, 80, 80, 100 }, pays);
        Assert.Empty(EngineHost.Exceptions);
    }

    // ---- the pages the jobs open, built from the names their scripts look up ----

    /// <summary>The task page, its daily and main-line rows (every daily row carries the type-4 countdown).</summary>
    internal static void TaskPagePrefabs()
    {
        GameObject page = EngineHost.Prefab("UI/UIPage/TaskPageCanvas");
        GameObject tabs = TestWorld.Child(page, "TaskHomePage/TaskBGImage/ButBGImage");
        tabs.AddComponent<LineOrEveryDayScript>();
        TestWorld.Child(tabs, "LineTaskBut").AddComponent<Button>();
        TestWorld.Child(tabs, "EveryDayTaskBut").AddComponent<Button>();
        TestWorld.Child(page, "TaskHomePage/TaskBGImage/Scroll View/Viewport/Content").AddComponent<RectTransform>();
        // Both row prefabs get the same texts, progress image and Go, Get and Got buttons; only
        // the Big row gets the countdown.
        foreach (string path in new[] { "UI/Task/TaskBGImage", "UI/Task/TaskBGImageBig" })
        {
            GameObject row = EngineHost.Prefab(path);
            var task = row.AddComponent<TaskIDScript>();
            foreach (string text in new[] { "TaskIntroText", "TaskProgressNumText", "GetGoldButtonBGImage/ShowGoldImage/GlodNumText" })
                TestWorld.Child(row, text).AddComponent<Text>();
            TestWorld.Child(row, "Text").SetActive(false);
            TestWorld.Child(row, "ProgressBGImage/ProgressImage").AddComponent<Image>();
            task.gotoAccomplishTask = TestWorld.Child(row, "Buttons/Go");
            task.gotoAccomplishTask.AddComponent<Button>();
            task.gotoAccomplishTask.AddComponent<GoAccomplishTaskScript>();
            task.getTaskAward = TestWorld.Child(row, "Buttons/Get");
            task.getTaskAward.AddComponent<Button>();
            task.getTaskAward.AddComponent<GetTaskAwardButScript>();
            task.UpGetAward = TestWorld.Child(row, "Buttons/Got");
            // The countdown text and DownTImeButtonScript sit under Buttons/Get, so the countdown
            // belongs to the claim button.
            if (path.EndsWith("Big"))
            {
                TestWorld.Child(row, "Buttons/Get/ButtonBG/DownTimeBGImage/Text").AddComponent<Text>();
                TestWorld.Child(row, "Buttons/Get/ButtonBG").AddComponent<DownTImeButtonScript>();
            }
        }
    }

    /// <summary>The reward page (sign-in, online, task rewards).</summary>
    static void AwardPagePrefab()
    {
        // Clones of this prefab are what later Find calls look for as CongratulationPackge(Clone).
        GameObject award = EngineHost.Prefab("UI/UIPage/CongratulationPackge");
        award.AddComponent<AccomplishRedPackgeScript>().showMoney_Text = TestWorld.Child(award, "MoneyText").AddComponent<Text>();
        TestWorld.Child(award, "AwardNumberText").AddComponent<Text>();
        TestWorld.Child(award, "NextButton").AddComponent<Button>();
        TestWorld.Child(award, "NextButton").AddComponent<Text>();
        TestWorld.Child(award, "DoubleAwardGetBut").AddComponent<Button>();
    }

    static Transform Content()
    {
        return GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/Scroll View/Viewport/Content");
    }

    /// <summary>
    /// Rows are the Content children of the open task page in page order. They are read afresh on
    /// each call, so a re-sorted list is seen.
    /// </summary>
    static TaskIDScript[] Rows()
    {
        Transform content = Content();
        return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<TaskIDScript>()).ToArray();
    }

    /// <summary>
    /// Single throws if the ID is missing or repeated, so a row shown twice fails the test.
    /// </summary>
    static TaskIDScript Row(int id) { return Rows().Single(r => r.ID == id); }

    static void Press(GameObject button) { button.GetComponent<Button>().onClick.Invoke(); }

    /// <summary>Presses a row's claim button, checks the amount the reward page shows and takes it ×1.</summary>
    static void ClaimOnTheRewardPage(TaskIDScript row, string shown)
    {
        Press(row.getTaskAward);
        // The frame lets the reward page appear before Find. The two frames after Next let the row
        // and the badge update before the caller checks them.
        EngineHost.RunFrame();
        Transform award = GameObject.Find("CongratulationPackge(Clone)").transform;
        Assert.Equal(shown, award.Find("AwardNumberText").GetComponent<Text>().text);
        Press(award.Find("NextButton").gameObject);
        EngineHost.RunFrames(2);
    }

    static string Label(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

    static Transform Tab(GameObject bg, string name)
    {
        GameObject tab = TestWorld.Child(bg, name);
        tab.AddComponent<Button>();
        // An Image is added only when none is present, so a tab never gets two.
        if (tab.GetComponent<Image>() == null) tab.AddComponent<Image>();
        return tab.transform;
    }
}
