/*
 * Drives whole screens and small effect scripts through the engine host. Each test builds the
 * objects the scripts look up by name, usually inactive with their fields set, then activates them
 * and runs frames or seconds. Results are read back from positions, sprites, active flags, texts
 * and the host's log lines. Static state on the scripts (tutorial step, daily play count, the
 * withdraw flag) is set directly to pick a case. Every test ends by asserting that the host caught
 * no exceptions.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Tutorial, main screen, flight view, install permission, entry menu.</summary>
public class ScreensTests
{
    /// <summary>
    /// GameObject.Find takes a slash path from a root object, so this reads the Text on any named
    /// object in the scene.
    /// </summary>
    static string TextAt(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

    /// <summary>The tutorial object, started; returns its guides one to four.</summary>
    static GameObject[] Tutorial(out GameObject playButton)
    {
        // The tutorial is built inactive with every guide hidden, so the script's start decides
        // which guide shows.
        var go = new GameObject("XinShou");
        go.SetActive(false);
        var guide = go.AddComponent<OurerXinShouZhiYin>();
        guide._playGameUI_game = playButton = TestWorld.Child(go, "PlayGameUI");
        GameObject[] guides = new[] { "One", "Two", "Three", "Four" }.Select(n => TestWorld.Child(go, n)).ToArray();
        (guide.one_game, guide.two_game, guide.three_game, guide.four_game) = (guides[0], guides[1], guides[2], guides[3]);
        foreach (GameObject g in guides) g.SetActive(false);
        go.SetActive(true);
        EngineHost.RunFrame();
        return guides;
    }

    [Fact]
    public void TutorialWalksSteps1To8RestartsOnLevel1JumpsTo4OnLevel2AndStopsAfterLevel5()
    {
        GameControllerScript game = TestWorld.InGame();
        // Started at step 6 on level 1, the tutorial restarts, and the first check sees the count
        // at 2.
        OurerXinShouZhiYin.OurerXinShouZhiYincount = 6;
        GameObject[] guides = Tutorial(out GameObject play);
        // While the tutorial runs, the play button's canvas is sorted at 1.
        Assert.Equal(1, play.GetComponent<Canvas>().sortingOrder);
        // Each pattern gives guides One to Four as shown (1) or hidden (0) at that step.
        string[] shown = { "1000", "0100", "0000", "0010", "0001", "0010", "0000", "0000" };
        for (int step = 0; step < shown.Length; step++)
        {
            // Each call to OurerXinShou advances one step, and the count stops at 8.
            if (step > 0) OurerXinShouZhiYin.OurerXinShou();
            Assert.Equal(Math.Min(step + 2, 8), OurerXinShouZhiYin.OurerXinShouZhiYincount);
            Assert.Equal(shown[step], string.Concat(guides.Select(g => g.activeSelf ? "1" : "0")));
        }
        // At the end, guide Four is sorted above the rest at 10.
        Assert.Equal(10, guides[3].GetComponent<Canvas>().sortingOrder);

        game.LevelNum = 2;
        // On level 2, a saved count of 2 moves to 5 and a saved 7 moves to 8.
        foreach (var (saved, after) in new[] { (2, 5), (7, 8) })
        {
            OurerXinShouZhiYin.OurerXinShouZhiYincount = saved;
            Tutorial(out play);
            Assert.Equal(after, OurerXinShouZhiYin.OurerXinShouZhiYincount);
        }
        game.LevelNum = 6;
        OurerXinShouZhiYin.OurerXinShouZhiYincount = 3;
        // From level 6 the tutorial no longer advances.
        OurerXinShouZhiYin.OurerXinShou();
        Assert.Equal(3, OurerXinShouZhiYin.OurerXinShouZhiYincount);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void HomeTabsOpenTheTaskAndMyPagesOneAtATimeButNotWhileTheBallFlies()
    {
        GameControllerScript game = TestWorld.InGame();
        EngineHost.Prefab("UI/UIPage/TaskPageCanvas");
        EngineHost.Prefab("UI/UIPage/MyMessagePageCanvas");
        var bar = new GameObject("HomeButtons");
        bar.SetActive(false);
        var home = bar.AddComponent<HomeButtonScript>();
        // selected() compares each tab with its "on" sprite, so "100" means the football tab is
        // selected.
        Sprite[] on = { new Sprite(), new Sprite(), new Sprite() };
        (home.footBall_Sprite, home.task_Sprite, home.myMessage_Sprite) = (on[0], on[1], on[2]);
        (home.footBall_Sprite_Not, home.task_Sprite_Not, home.myMessage_Sprite_Not) = (new Sprite(), new Sprite(), new Sprite());
        Transform[] tabs = new[] { "FootBall", "Task", "My" }.Select(n => TestWorld.Add<Image>(bar, n).gameObject.AddComponent<Button>().transform).ToArray();
        (home.footBall, home.taskPage, home.myMessagePage) = (tabs[0], tabs[1], tabs[2]);
        bar.SetActive(true);
        EngineHost.RunFrame();
        Func<string> selected = () => string.Concat(tabs.Select((t, i) => t.GetComponent<Image>().sprite == on[i] ? "1" : "0"));
        Func<string, bool> open = page => GameObject.Find(page + "(Clone)") != null;
        Action<int> press = tab => { tabs[tab].GetComponent<Button>().onClick.Invoke(); EngineHost.RunFrame(); };
        Assert.Equal("100", selected());

        // While the ball flies, a tab press only shows the settle-first message.
        game.FootBallMove = true;
        press(1);
        Assert.Equal("请先结算本关!", TestWorld.Message());
        Assert.False(open("TaskPageCanvas"));
        game.FootBallMove = false;

        press(1);
        Assert.True(open("TaskPageCanvas"));
        Assert.Equal("010", selected());
        // Opening the My page closes the task page, so only one page is open at a time.
        press(2);
        Assert.False(open("TaskPageCanvas"));
        Assert.True(open("MyMessagePageCanvas"));
        Assert.Equal("001", selected());
        // The football tab closes both pages.
        press(0);
        Assert.False(open("TaskPageCanvas") || open("MyMessagePageCanvas"));
        Assert.Equal("100", selected());

        // Level 6 with the withdraw packet due waits for the WeChat sign-in.
        game.LevelNum = 6;
        GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        // The My page does not open while the withdraw flag is set on level 6.
        press(2);
        Assert.False(open("MyMessagePageCanvas"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void MainScreenSlidesInAndThePlayButtonSlidesItOutUntil60PlaysAreUsed()
    {
        GameControllerScript game = TestWorld.InGame();
        game.LevelNum = 7;
        GameObject canvas = GameObject.Find("GameSceneCanvas");
        var move = canvas.AddComponent<UIMoveScript>();
        // Every public field of UIMoveScript gets a RectTransform child named after it. A public
        // field of another type would make SetValue throw here.
        foreach (FieldInfo f in typeof(UIMoveScript).GetFields())
            f.SetValue(move, TestWorld.Add<RectTransform>(canvas, f.Name));
        // The head and att panels slide to these world positions.
        move.HeadTarGet.position = new Vector3(0, 500, 0);
        move.attTarget.position = new Vector3(0, -300, 0);
        TestWorld.Add<PointerMoveScript>(new GameObject("DirectionBoard"), "Pointer");
        var go = new GameObject("PlayGameUI");
        go.SetActive(false);
        Image image = go.AddComponent<Image>();
        var play = go.AddComponent<PlayGameUIScript>();
        play.obj = new GameObject("Tip");
        play.obj.SetActive(false);
        TestWorld.Child(go, "Image").SetActive(false);
        go.SetActive(true);

        // After 0.25 s the side panels and the att panel have reached their places and the tip
        // shows, while the head panel is still moving.
        EngineHost.RunSeconds(0.25f);
        Assert.True(play.obj.activeSelf);
        Assert.Equal(-285f, move.singinUI.localPosition.x, 3);
        Assert.Equal(293f, move.redOnLineUI.localPosition.x, 3);
        Assert.Equal(-300f, move.attUI.position.y, 3);
        Assert.True(move.headUI.position.y < 499f);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(500f, move.headUI.position.y, 3);

        // The daily play allowance starts at 60.
        Assert.Equal(60, PlayGameUIScript.Level_TodayMaxNum);
        // The click handler is called with a null event, so it must not read the event data.
        play.OnPointerClick(null);
        EngineHost.RunSeconds(0.45f);
        // A play slides the panels out to these positions, hides the play image and tip, and shows
        // the child Image.
        Assert.Equal(-550f, move.singinUI.localPosition.x, 3);
        Assert.Equal(981f, move.headUI.localPosition.y, 3);
        Assert.Equal(-550f, move.attUI.position.y, 3);
        Assert.False(image.enabled || play.obj.activeSelf);
        Assert.True(go.transform.Find("Image").gameObject.activeSelf);

        // With no plays left, a click only shows the limit message, and the panels stay where the
        // last slide left them.
        PlayGameUIScript.Level_TodayMaxNum = 0;
        play.OnPointerClick(null);
        EngineHost.RunSeconds(0.45f);
        Assert.Equal("今日通关次数已达上限!", TestWorld.Message());
        Assert.Equal(-550f, move.singinUI.localPosition.x, 3);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void LabelsShowGoldCoinsAndLevelAndPopupsShowTheirTextThenGo()
    {
        GameControllerScript game = TestWorld.InGame();
        // Setting the balances updates the header labels without a frame.
        game.GoldNum = 1234;
        game.RedPackgeNum = 9999;
        Assert.Equal("1234", TextAt("GameSceneCanvas/Up/GoldBGImage/GoldNumText"));
        Assert.Equal("9999", TextAt("GameSceneCanvas/Up/RedPackgeBGImage/Text"));
        game.LevelNum = 7;
        var label = new GameObject("LevelText");
        label.AddComponent<Text>();
        label.AddComponent<ShowLevelNumScript>();
        EngineHost.RunFrame();
        // The level label puts the level number between the prefix and the suffix, for example
        // "第7关".
        Assert.Equal("第7关", label.GetComponent<Text>().text);

        // One message at a time: a new one replaces the open one, and it goes after 1.5 s.
        GameControllerScript.ToolMessage_Action("一");
        GameObject first = GameObject.Find("ShowRecordMessageCanvas(Clone)");
        GameControllerScript.ToolMessage_Action("二");
        EngineHost.RunFrame();
        // The second message destroys the first one's canvas.
        Assert.True(first == null);
        Assert.Equal("二", TextAt("ShowRecordMessageCanvas(Clone)/Text"));
        // 1.6 s is past the 1.5 s lifetime, so no message remains.
        EngineHost.RunSeconds(1.6f);
        Assert.Null(TestWorld.Message());

        // The reward popup: coins show the balance before the award, truncated to fen; gold shows none.
        TestWorld.AwardPopupPrefab();
        foreach (int count in new[] { 1, 2 })
        {
            var popup = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage")).GetComponent<ShowGetAwardScript>();
            popup.count = count;
            popup.awardNumber = 100;
            EngineHost.RunFrame();
            // For coins the balance before the award is 9999 - 100 = 9899, shown as 0.98 rather
            // than rounded to 0.99. For gold the line is empty.
            Assert.Equal(count == 1 ? "当前余额:9899红包币≈0.98元" : "", popup.showMoney_Text.text);
            Assert.Equal(count == 1, popup.RedPackage.gameObject.activeSelf);
            Assert.Equal(count == 2, popup.GoldPackage.gameObject.activeSelf);
            popup.zhijieGet_But.onClick.Invoke();
            EngineHost.RunFrame();
            Assert.Null(TestWorld.AwardPopup());
        }
        // Each closed popup logs one feed-ad close, which gives two for the two popups.
        Assert.Equal(2, EngineHost.LogLines.Count(l => l == "[Ads] feed ad closed"));
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The z of each ground tile, oldest first.</summary>
    static float[] Tiles()
    {
        // Find returns one match at a time. Renaming each tile it finds lets the next Find reach
        // another, and the names are restored afterwards.
        var found = new System.Collections.Generic.List<GameObject>();
        for (GameObject t; (t = GameObject.Find("Ground(Clone)")) != null; t.name = "Counted") found.Add(t);
        found.ForEach(t => t.name = "Ground(Clone)");
        return found.Select(t => t.transform.position.z).ToArray();
    }

    [Fact]
    public void FlightViewFollowsTheBallLaysGroundEvery3000AndShowsTheProgress()
    {
        GameControllerScript game = TestWorld.InGame();
        EngineHost.Prefab("Ground/Ground");
        var ball = new GameObject("Ball") { tag = "Ball" };
        ball.transform.position = new Vector3(0, 5, 0);
        GameObject sphere = TestWorld.Child(ball, "Sphere");
        sphere.AddComponent<BallRotationScripts>().ball = ball.transform;
        var cam = new GameObject("Main Camera");
        // The camera starts 10 above and 20 behind the ball's start.
        cam.transform.position = new Vector3(0, 10, -20);
        cam.AddComponent<CameraMoceScript>();
        ball.AddComponent<CreatGroundaScript>().ball = ball;
        var ui = new GameObject("FlyDistance");
        ui.SetActive(false);
        ui.AddComponent<Canvas>();
        ui.AddComponent<CanvasFootBallOneNumber>();
        ui.AddComponent<FlyDIstanceScript>();
        TestWorld.Add<Image>(ui, "Progress");
        TestWorld.Add<Text>(ui, "EndLevelNumText");
        TestWorld.Add<RectTransform>(ui, "Progress/Marker/Distance").gameObject.AddComponent<ShowDIstanceAndMoveScript>();
        TestWorld.Add<Text>(ui, "Progress/Marker/Distance/Text");
        ui.SetActive(true);
        EngineHost.RunFrame();
        // The end label shows the level's target distance, 360.
        Assert.Equal("360", TextAt("FlyDistance/EndLevelNumText"));
        // One tile is laid at z 0 at the start.
        Assert.Equal(new[] { 0f }, Tiles());

        game.FootBallMove = true;
        Quaternion roll = sphere.transform.localRotation;
        ball.transform.position = new Vector3(0, 5, 180);
        // Two frames let the ball roll, the camera follow and the UI update.
        EngineHost.RunFrames(2);
        Assert.NotEqual(roll, sphere.transform.localRotation);
        // The camera keeps its offset: 180 - 20 = 160 in z, at height 10.
        Assert.Equal(new Vector3(0, 10, 160), cam.transform.position);
        // The fill is distance over target: 180 / 360 = 0.5.
        Assert.Equal(0.5f, GameObject.Find("FlyDistance/Progress").GetComponent<Image>().fillAmount, 3);
        Assert.Equal("180", TextAt("FlyDistance/Progress/Marker/Distance/Text"));
        Assert.Equal(225f, GameObject.Find("FlyDistance/Progress/Marker/Distance").transform.localPosition.x, 3);
        // The distance canvas is sorted at 100 while the ball flies.
        Assert.Equal(100, ui.GetComponent<Canvas>().sortingOrder);

        // A tile is 3000 long; the next one is laid 1500 into the current one, two at most.
        foreach (var (z, laid) in new[] { (1499f, new[] { 0f }), (1500f, new[] { 0f, 3000f }), (4500f, new[] { 3000f, 6000f }) })
        {
            ball.transform.position = new Vector3(0, 0, z);
            EngineHost.RunFrame();
            Assert.Equal(laid, Tiles());
        }
        // With the ball standing still between frames, the sphere does not roll.
        roll = sphere.transform.localRotation;
        EngineHost.RunFrame();
        Assert.Equal(roll, sphere.transform.localRotation);
        game.FootBallMove = false;
        EngineHost.RunFrame();
        // Once the ball stops, the canvas goes back to sorting order 0.
        Assert.Equal(0, ui.GetComponent<Canvas>().sortingOrder);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void FlightCameraTiltsDownAndBackAndSoundsPlayAndEffectsRemoveThemselves()
    {
        TestWorld.InGame();
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE"); // a device that writes 0,5
        var cam = new GameObject("Main Camera");
        cam.transform.localEulerAngles = new Vector3(10, 0, 0);
        var tilt = cam.AddComponent<CameraRotationScript>();
        EngineHost.RunFrame();
        tilt.WeatherRotationDown = true;
        // Tilting down for 0.5 s from 10 degrees brings x between 25 and 26.7.
        EngineHost.RunSeconds(0.5f);
        Assert.InRange(cam.transform.localEulerAngles.x, 25f, 26.7f);
        tilt.WeatherRotationUP = true;
        // Tilting back up for 2.5 s returns x to just under 10.
        EngineHost.RunSeconds(2.5f);
        Assert.InRange(cam.transform.localEulerAngles.x, 9.8f, 10f);

        var audio = new GameObject("Audio");
        audio.SetActive(false);
        audio.AddComponent<AudioSource>();
        var sounds = audio.AddComponent<AudioSourceFootBallScript>();
        (sounds.HeCai_audioclip, sounds.ShaoZi_audioclip, sounds.TiQiu_audioclip, sounds.LuoDI_audioclip) =
            (new AudioClip { name = "1" }, new AudioClip { name = "2" }, new AudioClip { name = "3" }, new AudioClip { name = "4" });
        audio.SetActive(true);
        EngineHost.RunFrame();
        // Codes 1 to 4 play the HeCai, ShaoZi, TiQiu and LuoDI clips, named "1" to "4" here.
        for (int a = 1; a <= 4; a++) AudioSourceFootBallScript.musicClip_Action(a);
        // Substring(24) drops the "AudioSource.PlayOneShot " prefix, which is 24 characters long.
        Assert.Equal(new[] { "1", "2", "3", "4" }, EngineHost.LogLines.Where(l => l.StartsWith("AudioSource.PlayOneShot ")).Select(l => l.Substring(24)));

        var effect = new GameObject("Effect");
        effect.AddComponent<EffectDestroyScript>();
        var shown = new GameObject("ShowEffect");
        shown.SetActive(false);
        // An effect with a clip removes itself within two frames, while the plain effect lasts 3
        // s.
        shown.AddComponent<DestroyShowEffScript>().clip = new AnimationClip();
        shown.SetActive(true);
        EngineHost.RunFrames(2);
        Assert.True(shown == null);
        Assert.False(effect == null);
        EngineHost.RunSeconds(3f);
        Assert.True(effect == null);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void CheatsPanelAndItsButtonShowOnlyWithTheInstallPermissionFromLevel7()
    {
        GameControllerScript game = TestWorld.InGame();
        GameObject panel = EngineHost.Prefab("UIPrefab/CheatsPanelCanvas");
        var cheats = panel.AddComponent<CheatsSetScripts>();
        (cheats.close_Button, cheats.set_Button) = (TestWorld.Add<Button>(panel, "Close"), TestWorld.Add<Button>(panel, "Set"));
        // Level 7 is one of the levels that open the panel by themselves.
        game.LevelNum = 7;
        var go = new GameObject("MiJiBut");
        go.SetActive(false);
        (Button button, Image image) = (go.AddComponent<Button>(), go.AddComponent<Image>());
        var miji = go.AddComponent<MiJiSetAdvScriptt>();
        miji.tanhao = TestWorld.Child(go, "TanHao");
        go.SetActive(true);
        // Two frames let the button check permission and level and open the panel.
        EngineHost.RunFrames(2);
        // Level 7 (every sixth from 7) opens the panel by itself.
        GameObject open = GameObject.Find("CheatsPanelCanvas(Clone)");
        Assert.True(button.enabled && image.enabled && miji.tanhao.activeSelf);
        open.GetComponent<CheatsSetScripts>().set_Button.onClick.Invoke();
        // The set button asks Android to open the app's detail settings page, as the log line
        // shows.
        Assert.Contains("[Android] open the app detail settings page", EngineHost.LogLines);
        open.GetComponent<CheatsSetScripts>().close_Button.onClick.Invoke();
        EngineHost.RunFrame();
        Assert.True(open == null);

        // With this variable set, the install-permission check reports the permission as missing.
        Environment.SetEnvironmentVariable("STANDIN_LACKS_INSTALL_PERMISSION", "1");
        // 0.2 s lets the button recheck the permission.
        EngineHost.RunSeconds(0.2f);
        Assert.False(button.enabled || image.enabled || miji.tanhao.activeSelf);
        // Without the permission, a press opens no panel.
        button.onClick.Invoke();
        open = GameObject.Find("CheatsPanelCanvas(Clone)");
        EngineHost.RunFrame();
        Assert.True(open == null);

        Environment.SetEnvironmentVariable("STANDIN_LACKS_INSTALL_PERMISSION", null);
        game.LevelNum = 6;
        EngineHost.RunSeconds(0.2f);
        // With the permission back on level 6, the button stays hidden because the level does not
        // qualify.
        Assert.False(button.enabled || image.enabled || miji.tanhao.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void EntryMenuLoadsNoSceneWithoutInputAndThePushDemoOnPush()
    {
        TestWorld.New();
        new GameObject("Entry").AddComponent<Entry>();
        // Three frames with no button pressed load no scene.
        EngineHost.RunFrames(3);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.DoesNotContain(EngineHost.LogLines, l => l.StartsWith("[EngineHost] scene"));
        // GUI.Press makes the next GUI pass report the button labelled "Push" as clicked.
        GUI.Press = "Push";
        EngineHost.RunFrame();
        Assert.Equal("PushDemo", SceneManager.GetActiveScene().name);
        Assert.Empty(EngineHost.Exceptions);
    }
}
