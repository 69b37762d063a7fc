/*
 * Each test drives one reward feature through the engine host frame by frame. It registers the
 * prefabs a page needs, opens or activates the page, and feeds it online seconds or a clock
 * string. It then presses buttons and checks the coin balance (RedPackgeNum) and the gold balance
 * (GoldNum) on the game controller. Video-gated claims are awaited with RunUntil on a balance
 * change rather than a fixed frame count. Most claims end in the award popup, which ClosePopup
 * checks and dismisses. Several checks read static counters on the feature scripts, so the order
 * of claims within a test matters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Online rewards, online red packet, lucky wheel, work shift, level-clear rewards.</summary>
public class RewardsTests
{
    /// <summary>
    /// Transform.Find returns null for a missing path, so a wrong path fails the test here with a
    /// NullReferenceException rather than at a later assertion.
    /// </summary>
    static string TextAt(GameObject root, string path) { return root.transform.Find(path).GetComponent<Text>().text; }

    static Button ButtonAt(GameObject root, string path) { return root.transform.Find(path).GetComponent<Button>(); }

    /// <summary>Online seconds as the web clock counts them; Update reads them before the next clock poll.</summary>
    static void Online(int seconds)
    {
        // One frame is enough for every script that reads the static in Update to see the new
        // count.
        WEBTimeManagerScript.CurrentOnLineTime = seconds;
        EngineHost.RunFrame();
    }

    /// <summary>Waits for the reward popup, checks its amount and kind (1 coins, 2 gold) and closes it.</summary>
    static void ClosePopup(int amount, int count)
    {
        // The result of RunUntil is asserted, so a popup that never appears fails at this line.
        Assert.True(EngineHost.RunUntil(() => TestWorld.AwardPopup() != null));
        // The extra frame lets the popup fill its amount text before it is read.
        EngineHost.RunFrame();
        ShowGetAwardScript popup = TestWorld.AwardPopup();
        Assert.Equal(amount.ToString(), TextAt(popup.gameObject, "AwardNumberText"));
        Assert.Equal(count, popup.count);
        // The direct-claim button closes the popup, and the frame after it completes the removal,
        // so the next claim's wait does not find this popup again.
        popup.zhijieGet_But.onClick.Invoke();
        EngineHost.RunFrame();
    }

    [Fact]
    public void OnlineRewardTiersOpenAt2_10_20_30MinutesAndPay30_30_35_40InOrder()
    {
        GameControllerScript game = TestWorld.InGame();
        // The row prefab gets the children that IDOnLineAwardScript fills. The claimed marker
        // starts hidden, so finding it shown at the end proves the row read the claim.
        GameObject row = EngineHost.Prefab("UI/SingInUI/GetOnLineAward");
        row.AddComponent<IDOnLineAwardScript>();
        TestWorld.Add<Text>(row, "ShowTimeText");
        TestWorld.Add<Text>(row, "ShowRedPackgeImage/Text");
        TestWorld.Child(row, "AccomplishGetImage").SetActive(false);
        // The congratulation page offers a plain claim (NextButton) and a video claim
        // (DoubleAwardGetBut), and shows the amount in AwardNumberText.
        GameObject congrats = EngineHost.Prefab("UI/UIPage/CongratulationPackge");
        congrats.AddComponent<AccomplishRedPackgeScript>().showMoney_Text = TestWorld.Add<Text>(congrats, "Money");
        TestWorld.Add<Text>(congrats, "AwardNumberText");
        TestWorld.Add<Button>(congrats, "NextButton");
        TestWorld.Add<Text>(congrats, "NextButton");
        TestWorld.Add<Button>(congrats, "DoubleAwardGetBut");
        GameObject singin = EngineHost.Prefab("UI/UIPage/SinginCanvas");
        TestWorld.Add<OnLineGetButScript>(singin, "OnLineBGImage/OnLineAwardShow");
        TestWorld.Add<Button>(singin, "OnLineBGImage/GetAwardOnLineBUT");
        TestWorld.Child(singin, "OnLineBGImage/GetAwardOnLineBUT/BG");

        // singin is rebound to the created instance, and the registered object above serves only
        // as the template.
        singin = MyToolsScript.Instance.CreatUGUI(UINameEnum.SinginCanvas);
        Button get = ButtonAt(singin, "OnLineBGImage/GetAwardOnLineBUT");
        GameObject greyed = get.transform.Find("BG").gameObject;
        // Tier i opens after minutes[i] online minutes and pays pays[i].
        int[] minutes = { 2, 10, 20, 30 }, pays = { 30, 30, 35, 40 };
        for (int i = 0; i < 4; i++)
        {
            // One second before the mark the button is off and its grey BG shows. At the exact
            // mark it turns on; for the first tier that is 2 * 60 = 120 s.
            Online(minutes[i] * 60 - 1);
            Assert.False(get.enabled);
            Assert.True(greyed.activeSelf);
            Online(minutes[i] * 60);
            Assert.True(get.enabled);
            Assert.False(greyed.activeSelf);

            int before = game.RedPackgeNum;
            get.onClick.Invoke();
            EngineHost.RunFrame();
            GameObject page = GameObject.Find("CongratulationPackge(Clone)");
            Assert.Equal(pays[i].ToString(), TextAt(page, "AwardNumberText"));
            // The last tier is taken three times over by video.
            ButtonAt(page, i < 3 ? "NextButton" : "DoubleAwardGetBut").onClick.Invoke();
            // The claim lands some frames later, so the test waits for the balance to move.
            Assert.True(EngineHost.RunUntil(() => game.RedPackgeNum != before));
            // For the last tier this is 40 * 3 = 120 coins; the other tiers add their pay once.
            Assert.Equal(before + pays[i] * (i < 3 ? 1 : 3), game.RedPackgeNum);
            // The static count of claimed tiers rises by one per claim.
            Assert.Equal(i + 1, OnLineTimeManagerScript.OnLineGetAwardCount);
        }
        // With all four tiers taken, even a full hour online leaves the button off.
        Online(3600);
        Assert.False(get.enabled);
        Transform rows = singin.transform.Find("OnLineBGImage/OnLineAwardShow");
        Assert.Equal(4, rows.childCount);
        for (int i = 0; i < 4; i++)
        {
            GameObject r = rows.GetChild(i).gameObject;
            // The row label is the minute count followed by the minute suffix, for example "2分钟".
            Assert.Equal(minutes[i] + "分钟", TextAt(r, "ShowTimeText"));
            Assert.Equal(pays[i].ToString(), TextAt(r, "ShowRedPackgeImage/Text"));
            Assert.True(r.transform.Find("AccomplishGetImage").gameObject.activeSelf);
        }
        // Any exception the host caught during the frames fails the test here.
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void OnlineRedPacketComesAtOnceThenEveryHalfHourFourTimesADayByVideo()
    {
        GameControllerScript game = TestWorld.InGame();
        TestWorld.AwardPopupPrefab();
        // The packet is built inactive, so OnLineRedPackageScript starts up only after its Button
        // and countdown Text exist.
        var packet = new GameObject("RedOnLineBut");
        packet.SetActive(false);
        Button button = packet.AddComponent<Button>();
        Text countdown = TestWorld.Add<Text>(packet, "countDownTime_text");
        var script = packet.AddComponent<OnLineRedPackageScript>();
        packet.SetActive(true);

        // One second online is enough for the first packet to be claimable at once.
        Online(1);
        for (int claim = 1; claim <= 4; claim++)
        {
            Assert.True(button.enabled);
            Assert.Equal("可领取", countdown.text);
            int before = game.RedPackgeNum;
            button.onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => game.RedPackgeNum != before));
            int paid = game.RedPackgeNum - before;
            // Claims one to three pay between 120 and 159, and the fourth pays between 100 and
            // 149. The exact amount varies, so the paid difference is checked against the popup
            // instead.
            Assert.InRange(paid, claim <= 3 ? 120 : 100, claim <= 3 ? 159 : 149);
            // The static counter reads claim + 1 after each claim, so it starts at 1 before any
            // claim.
            Assert.Equal(claim + 1, OnLineRedPackageScript.getAwardCountOnLine);
            ClosePopup(paid, 1);

            // OnLineDownTimeGetAward holds the online second of the last claim, and the next
            // packet is due 1800 s after it.
            int since = script.OnLineDownTimeGetAward;
            // 1675 s into the 1800 s wait leaves 125 s, which is shown as 02:05.
            Online(since + 1675);
            Assert.False(button.enabled);
            Assert.Equal("02:05", countdown.text);
            // At exactly 1800 s the button is still off. Only 1801 s makes it claimable for the
            // next loop.
            Online(since + 1800);
            Assert.False(button.enabled);
            Online(since + 1801);
        }
        // After four claims, a fifth press only shows the used-up message.
        button.onClick.Invoke();
        Assert.Equal("领取次数已用尽", TestWorld.Message());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void LuckyWheelGivesTenFixedSpinsADayWithAVideoBeforeSpins3_6_9AndPaysWhenItStops()
    {
        GameControllerScript game = TestWorld.InGame();
        TestWorld.AwardPopupPrefab();
        GameObject canvas = EngineHost.Prefab("UI/UIPage/LuckTurntableCanvas");
        GameObject bg = TestWorld.Child(canvas, "LuckyTruntableBGImage");
        var prefab = bg.AddComponent<LuckyTruntableControllerScript>();
        prefab.closeLuckyTruntable_BUT = TestWorld.Add<Button>(canvas, "CloseButton");
        // Sprite 1 marks the start button before spins that need a video, and sprite 0 before the
        // others.
        prefab.sprites = new[] { new Sprite(), new Sprite() };
        prefab.showGoldText_Arr = new[] { TestWorld.Add<Text>(bg, "Gold4"), TestWorld.Add<Text>(bg, "Gold8") };
        TestWorld.Add<Text>(bg, "TruntableNumText");
        TestWorld.Add<Button>(bg, "StarBagTruntableButton");
        TestWorld.Add<Image>(bg, "StarBagTruntableButton");
        TestWorld.Child(bg, "PrizeBGImage");
        TestWorld.Child(bg, "Text");

        GameObject page = MyToolsScript.Instance.CreatUGUI(UINameEnum.LuckTurntableCanvas).transform.Find("LuckyTruntableBGImage").gameObject;
        var wheel = page.GetComponent<LuckyTruntableControllerScript>();
        // One frame lets the wheel fill its prize labels from the gold unit.
        EngineHost.RunFrame();
        // Force, speed and elasticity 1: (10 + 30 + 6 + 100) * 0.1 = 14 gold a unit.
        Assert.Equal("金币+56", wheel.showGoldText_Arr[0].text);
        // Gold8 is eight units: 8 * 14 = 112, and Gold4 is 4 * 14 = 56.
        Assert.Equal("金币+112", wheel.showGoldText_Arr[1].text);
        Button start = ButtonAt(page, "StarBagTruntableButton");
        Transform pointer = page.transform.Find("PrizeBGImage");
        // Each spin's fixed result: one of gold or coins is non-zero. angles holds the pointer's
        // resting z for that spin.
        int[] gold = { 112, 56, 0, 56, 56, 0, 112, 56, 0, 112 }, coins = { 0, 0, 100, 0, 0, 80, 0, 0, 70, 0 };
        float[] angles = { 90, 0, 315, 0, 0, 225, 90, 0, 45, 90 };
        for (int spin = 1; spin <= 10; spin++)
        {
            // Spins 3, 6 and 9 show the video sprite.
            Assert.Same(wheel.sprites[spin % 3 == 0 ? 1 : 0], start.GetComponent<Image>().sprite);
            int goldBefore = game.GoldNum, coinsBefore = game.RedPackgeNum;
            start.onClick.Invoke();
            if (spin % 3 == 0)
            {
                // On a video spin the count is not taken at the press. It drops only once the
                // video has played and the wheel is running (weatherCurrentRun).
                Assert.Equal(11 - spin, LuckyTruntableControllerScript.LuckyDrowNumber);
                Assert.True(EngineHost.RunUntil(() => wheel.weatherCurrentRun));
            }
            Assert.Equal(10 - spin, LuckyTruntableControllerScript.LuckyDrowNumber);
            if (spin == 1)
            {
                // A close pressed while the wheel turns is refused with a message, and the page
                // stays open.
                wheel.closeLuckyTruntable_BUT.onClick.Invoke();
                Assert.Equal("结束大转盘后才可以关闭", TestWorld.Message());
            }
            // 170 frames let the wheel come to rest. Nothing is paid until the popup is closed.
            EngineHost.RunFrames(170);
            Assert.Equal(goldBefore, game.GoldNum);
            Assert.Equal(coinsBefore, game.RedPackgeNum);
            // Coin prizes open the popup as kind 1 and gold prizes as kind 2.
            ClosePopup(gold[spin - 1] + coins[spin - 1], coins[spin - 1] > 0 ? 1 : 2);
            Assert.Equal(goldBefore + gold[spin - 1], game.GoldNum);
            Assert.Equal(coinsBefore + coins[spin - 1], game.RedPackgeNum);
            // The angle is rounded and taken modulo 360, so whole extra turns do not matter.
            Assert.Equal(angles[spin - 1], Math.Round(pointer.localEulerAngles.z) % 360);
            Assert.Equal("剩余次数:" + (10 - spin), TextAt(page, "TruntableNumText"));
        }
        // The daily lucky-spin counter read by the tasks counts all ten spins.
        Assert.Equal(10, game.OnDayLuckyNum);
        start.onClick.Invoke();
        Assert.Equal("转盘次数已用完!", TestWorld.Message());

        // The daily reset gives the wheel its ten spins back.
        game.EveryDayRefresh();
        Assert.Equal(10, LuckyTruntableControllerScript.LuckyDrowNumber);
        start.onClick.Invoke();
        // The first spin after the reset is not a video spin, so the count drops right at the
        // press.
        Assert.Equal(9, LuckyTruntableControllerScript.LuckyDrowNumber);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AWorkShiftLastsAnHourThenPays150CoinsByVideoFiveTimesADay()
    {
        GameControllerScript game = TestWorld.InGame();
        // The test is the web clock here: it sets CurrentTime itself.
        UnityEngine.Object.Destroy(game.GetComponent<WEBTimeManagerScript>());
        EngineHost.RunFrame(); // gone at the end of the frame, its last poll included
        TestWorld.AwardPopupPrefab();
        // The countdown label prefab that the work page attaches under its work button.
        GameObject timer = EngineHost.Prefab("UI/DownTime/DownTimeTextImage");
        timer.AddComponent<Image>();
        timer.AddComponent<DownTimerTextScript>();
        TestWorld.Add<Text>(timer, "Text");
        GameObject canvas = EngineHost.Prefab("UIPrefab/GoWorkCanvas");
        var prefab = TestWorld.Add<GoWorkPanle>(canvas, "Panel");
        // Sprite 1 shows on the work button when a shift is ready to pay, and sprite 0 once it is
        // claimed.
        prefab.button_Sprite_Arr = new[] { new Sprite(), new Sprite() };
        prefab.goWork_Buttom = TestWorld.Add<Button>(canvas, "Panel/GoWorkButton").transform;
        TestWorld.Add<Image>(canvas, "Panel/GoWorkButton");
        prefab.close_Button = TestWorld.Add<Button>(canvas, "Panel/CloseButton");
        // The home marker is built inactive, so ShowTanHaoO starts with its button and text
        // already set.
        var home = new GameObject("GoWorkTanHao");
        home.SetActive(false);
        Image mark = home.AddComponent<Image>();
        var tanhao = home.AddComponent<ShowTanHaoO>();
        tanhao.goWork_Butt = TestWorld.Add<Button>(home, "GoWorkBut");
        tanhao.goWork_Text = TestWorld.Add<Text>(home, "Text");
        home.SetActive(true);
        DateTime now = new DateTime(2026, 3, 1, 10, 0, 0);
        // The clock is written in the current culture's DateTime form, which the scripts must
        // parse.
        WEBTimeManagerScript.CurrentTime = now.ToString();
        EngineHost.RunFrame();
        // With no shift running, the home marker and its text show.
        Assert.True(mark.enabled && tanhao.goWork_Text.enabled);

        // Opens the work page from the home button and returns its work button.
        Func<Transform> openPage = () =>
        {
            tanhao.goWork_Butt.onClick.Invoke();
            EngineHost.RunFrame();
            return GameObject.Find("GoWorkCanvas(Clone)").transform.Find("Panel/GoWorkButton");
        };
        for (int shift = 1; shift <= 5; shift++)
        {
            Transform work = openPage();
            work.GetComponent<Button>().onClick.Invoke();
            // Starting a shift takes one from the daily allowance at once, so 4 remain after the
            // first.
            Assert.Equal(5 - shift, GoWorkPanle.GoToWorkNumber);
            // Closed and opened again, the page brings the countdown back.
            work.parent.GetComponent<GoWorkPanle>().close_Button.onClick.Invoke();
            EngineHost.RunFrame();
            work = openPage();
            // The clock moves 125 s past the shift's start while the page is reopened. The
            // countdown must come back and the button stay off.
            WEBTimeManagerScript.CurrentTime = now.AddSeconds(125).ToString();
            EngineHost.RunFrame();
            Transform countdown = work.Find("DownTimeTextImage(Clone)");
            Assert.Equal("57:54后领取奖励", TextAt(countdown.gameObject, "Text"));
            Assert.False(work.GetComponent<Button>().enabled);
            Assert.False(mark.enabled || tanhao.goWork_Text.enabled);

            // Once the hour has passed, the countdown hides, the button comes back with the ready
            // sprite, and the home marker returns.
            now = now.AddHours(1);
            WEBTimeManagerScript.CurrentTime = now.ToString();
            EngineHost.RunFrames(2);
            Assert.False(countdown.gameObject.activeSelf);
            Assert.True(work.GetComponent<Button>().enabled);
            Assert.Same(prefab.button_Sprite_Arr[1], work.GetComponent<Image>().sprite);
            Assert.True(mark.enabled && tanhao.goWork_Text.enabled);

            int before = game.RedPackgeNum;
            work.GetComponent<Button>().onClick.Invoke();
            // The sprite goes back to 0 at the press, before the popup is closed.
            Assert.Same(prefab.button_Sprite_Arr[0], work.GetComponent<Image>().sprite);
            ClosePopup(150, 1);
            Assert.Equal(before + 150, game.RedPackgeNum);
            // Closing the page lets the next loop's openPage create a fresh instance.
            work.parent.GetComponent<GoWorkPanle>().close_Button.onClick.Invoke();
            EngineHost.RunFrame();
        }
        // The fifth shift was paid; a sixth does not start today.
        openPage().GetComponent<Button>().onClick.Invoke();
        Assert.Equal("今日打工次数已经用完!", TestWorld.Message());
        // A refused shift does not create a countdown under the button.
        Assert.Null(GameObject.Find("GoWorkCanvas(Clone)").transform.Find("Panel/GoWorkButton/DownTimeTextImage(Clone)"));
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>The level-clear coin page; returns its ×10, ×8, ×6, ×3, ×2 button sprites.</summary>
    static Sprite[] CoinPagePrefab()
    {
        // Registers the coin page with the five video-button sprites, so tests can tell which
        // allowance tier the page picked.
        GameObject page = EngineHost.Prefab("UI/UIPage/ClearingWinRedPackageCanvas");
        var script = page.AddComponent<RedPackageAwardScript>();
        var sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        script.TenGetAward_Sprite = sprites[0];
        script.EnghtAwardGetBut_Sprite = sprites[1];
        script.SiexAwardGetBut_Sprite = sprites[2];
        script.threeGetAward_Sprite = sprites[3];
        script.twoGetAward_Sprite = sprites[4];
        TestWorld.Add<Text>(page, "ShowText/NumberText");
        TestWorld.Add<Button>(page, "LookVideoGetAwardGetBut");
        TestWorld.Add<Image>(page, "LookVideoGetAwardGetBut");
        TestWorld.Add<Text>(page, "LookVideoGetAwardGetBut/Text");
        TestWorld.Add<Button>(page, "NextButton");
        TestWorld.Add<Text>(page, "NextButton");
        // The sprites are returned in ×10, ×8, ×6, ×3, ×2 order, so sprites[k] matches the k-th
        // tier.
        return sprites;
    }

    [Fact]
    public void LevelClearGoldPaysOnceOrThreeTimesByVideoThenOpensTheCoinPage()
    {
        GameControllerScript game = TestWorld.InGame();
        CoinPagePrefab();
        foreach (bool video in new[] { false, true })
        {
            // With FlyDistance at 250, the gold page shows 100.
            game.FlyDistance = 250;
            // The page is built inactive, so ClearingWinPackageScript starts with its text and
            // buttons present.
            var page = new GameObject("ClearingWinPackage");
            page.SetActive(false);
            page.AddComponent<ClearingWinPackageScript>();
            TestWorld.Add<Text>(page, "ShowText/NumberText");
            TestWorld.Add<Button>(page, "DoubleAwardGetBut");
            TestWorld.Add<Button>(page, "NextButton");
            page.SetActive(true);
            EngineHost.RunFrame();
            Assert.Equal("100", TextAt(page, "ShowText/NumberText"));

            int before = game.GoldNum;
            // NextButton pays the shown gold once, and DoubleAwardGetBut pays it after a video: 3
            // * 100 = 300.
            ButtonAt(page, video ? "DoubleAwardGetBut" : "NextButton").onClick.Invoke();
            Assert.True(EngineHost.RunUntil(() => game.GoldNum != before));
            Assert.Equal(before + (video ? 300 : 100), game.GoldNum);
            // A claim resets the flight distance.
            Assert.Equal(0, game.FlyDistance);
            EngineHost.RunFrame();
            // After the claim the gold page destroys itself and opens the coin page.
            Assert.True(page == null);
            GameObject coins = GameObject.Find("ClearingWinRedPackageCanvas(Clone)");
            Assert.NotNull(coins);
            // The coin page is removed, so the next loop's Find sees only its own page.
            UnityEngine.Object.Destroy(coins);
            EngineHost.RunFrame();
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void LevelClearCoinsUseTheDailyAllowancesInOrderThenPayPlainAndFlagEveryFifthLevel()
    {
        GameControllerScript game = TestWorld.InGame();
        Sprite[] sprites = CoinPagePrefab();
        // Level 2 stays below the level that sets the withdraw flag at the end.
        game.LevelNum = 2;
        Func<GameObject> openPage = () =>
        {
            // A claim reloads GameScene; its header comes back with the scene.
            if (GameObject.Find("GameSceneCanvas") == null)
            {
                var canvas = new GameObject("GameSceneCanvas");
                TestWorld.Add<SetRedPackgeScript>(canvas, "Up/RedPackgeBGImage");
                TestWorld.Add<Text>(canvas, "Up/RedPackgeBGImage/Text");
            }
            GameObject page = MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinRedPackageCanvas);
            EngineHost.RunFrame();
            return page;
        };

        // "Next" shows after 2 s and pays the plain amount (80 up to level 6).
        GameObject first = openPage();
        // The plain claim starts hidden and is enabled only after 2 s.
        Button next = ButtonAt(first, "NextButton");
        EngineHost.RunFrame();
        Assert.False(next.enabled);
        EngineHost.RunSeconds(2.1f);
        Assert.True(next.enabled);
        int before = game.RedPackgeNum;
        next.onClick.Invoke();
        // The plain amount is 80 here and is paid at once, with no video wait.
        Assert.Equal(before + 80, game.RedPackgeNum);
        EngineHost.RunFrame();
        Assert.True(first == null);

        int kind = 0;
        // Each pair is a multiplier and its daily allowance: ×10 once, ×8 three times, ×6 five
        // times, ×3 ten times, which is nineteen video claims in all.
        foreach (var (times, allowance) in new[] { (10, 1), (8, 3), (6, 5), (3, 10) })
        {
            for (int left = allowance; left > 0; left--)
            {
                GameObject page = openPage();
                Assert.Same(sprites[kind], page.transform.Find("LookVideoGetAwardGetBut").GetComponent<Image>().sprite);
                // The label counts the current tier down from its allowance to 1.
                Assert.Equal("今日剩余:" + left + "次", TextAt(page, "LookVideoGetAwardGetBut/Text"));
                before = game.RedPackgeNum;
                ButtonAt(page, "LookVideoGetAwardGetBut").onClick.Invoke();
                Assert.True(EngineHost.RunUntil(() => game.RedPackgeNum != before));
                // For example, a ×8 claim adds 80 * 8 = 640.
                Assert.Equal(before + 80 * times, game.RedPackgeNum);
                EngineHost.RunFrame();
            }
            kind++;
        }
        // The withdraw flag stays 0 while claims are made below level 6.
        Assert.Equal(0, GameControllerScript.CreatRedPackageGetMoneyCount);

        // Allowances spent: the button pays the plain amount at once; clearing level 5 flags the withdraw packet.
        game.LevelNum = 6;
        GameObject last = openPage();
        // With every allowance spent, the button shows the ×2 sprite but pays only the plain 80
        // without a video.
        Assert.Same(sprites[4], last.transform.Find("LookVideoGetAwardGetBut").GetComponent<Image>().sprite);
        before = game.RedPackgeNum;
        ButtonAt(last, "LookVideoGetAwardGetBut").onClick.Invoke();
        Assert.Equal(before + 80, game.RedPackgeNum);
        Assert.Equal(1, GameControllerScript.CreatRedPackageGetMoneyCount);
        Assert.Empty(EngineHost.Exceptions);
    }
}
