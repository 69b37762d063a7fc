using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: one game server stand-in for the run, and for each test a new world: a fresh
/// persistentDataPath, zh-CN, no objects, a WeChat user of its own, the game's statics as at launch.
/// </summary>
public static class TestWorld
{
    public static readonly StandInGameServer Server;

    static TestWorld()
    {
        Server = new StandInGameServer(StandInGameServer.FreePort());
        Server.Start();
        Environment.SetEnvironmentVariable("STANDIN_SERVER", "http://127.0.0.1:" + Server.Port);
    }

    public static void New(string sceneName = "GameScene")
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("zh-CN");
        Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
        Environment.SetEnvironmentVariable("STANDIN_WX_OPENID", "user" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("STANDIN_LACKS_INSTALL_PERMISSION", null);
        EngineHost.Reset(sceneName);
        Relaunch();
    }

    /// <summary>What a new process would have: the game's statics back to their first values, the save kept.</summary>
    public static void Relaunch()
    {
        foreach (Type type in typeof(GameControllerScript).Assembly.GetTypes())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static))
                if (typeof(Delegate).IsAssignableFrom(field.FieldType) && !type.IsGenericTypeDefinition) field.SetValue(null, null);
        typeof(MyToolsScript).GetField("_intance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        StaticData.Ins = null;
        GameControllerScript._splash = GameControllerScript._expressFeed = GameControllerScript._fullScreen = 1;
        GameControllerScript._expressReward = GameControllerScript._wxLogin = 1;
        GameControllerScript.countRedPackgeNum = 0;
        AdvertisingGetAwardScript.count = 0;
        WXMenagerScript.WXpassport = null;
        WXMenagerScript.WXIcon = null;
    }

    /// <summary>Launches the game as the start example does and runs its first frame.</summary>
    public static GameControllerScript Launch()
    {
        FirstScene.Create();
        EngineHost.RunFrame();
        return GameControllerScript.Instance;
    }

    /// <summary>
    /// A game launched and moved to GameScene, with the main screen's header and upgrade buttons that
    /// the gold and coin setters refresh, and the message popup prefab.
    /// </summary>
    public static GameControllerScript InGame()
    {
        New();
        GameControllerScript game = Launch();
        SceneManager.LoadScene("GameScene");
        EngineHost.RunFrame();
        MessagePopupPrefab();
        var canvas = new GameObject("GameSceneCanvas");
        canvas.SetActive(false);
        Child(canvas, "Up/GoldBGImage").AddComponent<SetGoledScript>();
        Child(canvas, "Up/GoldBGImage/GoldNumText").AddComponent<Text>();
        Child(canvas, "Up/RedPackgeBGImage").AddComponent<SetRedPackgeScript>();
        Child(canvas, "Up/RedPackgeBGImage/Text").AddComponent<Text>();
        foreach (string button in new[] { "ForceBut/F", "ElasticityBut/E", "SpeedBut/S" })
        {
            GameObject b = Child(canvas, "AttributeLevelBG/" + button);
            b.AddComponent<Image>();
            b.AddComponent<ShowUpAttCurrentButScript>().hand = Child(canvas, "AttributeLevelBG/Hand");
        }
        canvas.SetActive(true);
        EngineHost.RunFrame();
        return game;
    }

    /// <summary>The popup that ShowAwardMessage instantiates (UI/ShowRecordMessageCanvas).</summary>
    public static void MessagePopupPrefab()
    {
        GameObject popup = EngineHost.Prefab("UI/ShowRecordMessageCanvas");
        var script = popup.AddComponent<ShowRecordUIImageScript>();
        script.showMessage_Text = Child(popup, "Text").AddComponent<Text>();
    }

    /// <summary>The text of the message popup now open, or null.</summary>
    public static string Message()
    {
        GameObject popup = GameObject.Find("ShowRecordMessageCanvas(Clone)");
        return popup == null ? null : popup.GetComponent<ShowRecordUIImageScript>().ShowRecordMessageStr;
    }

    /// <summary>The main screen's download-task button (LoadingTask_Script), started.</summary>
    public static LoadingTask_Script DownloadTaskButton()
    {
        var home = new GameObject("LoadingTaskButton");
        home.SetActive(false);
        var script = home.AddComponent<LoadingTask_Script>();
        script.myImage = home.AddComponent<Image>();
        script.loading_Task_Button = home.AddComponent<Button>();
        home.SetActive(true);
        EngineHost.RunFrame();
        return script;
    }

    /// <summary>Adds a component to the child at that path (made when missing).</summary>
    public static T Add<T>(GameObject root, string path) where T : Component { return Child(root, path).AddComponent<T>(); }

    /// <summary>The reward popup (UI/Task/ShowGetAwardSinginPage).</summary>
    public static void AwardPopupPrefab()
    {
        GameObject page = EngineHost.Prefab("UI/Task/ShowGetAwardSinginPage");
        var popup = page.AddComponent<ShowGetAwardScript>();
        popup.showMoney_Text = Add<Text>(page, "Money");
        popup.RedPackage = Add<Image>(page, "Red");
        popup.GoldPackage = Add<Image>(page, "Gold");
        popup.zhijieGet_But = Add<Button>(page, "GetButton");
        Add<Text>(page, "AwardNumberText");
    }

    /// <summary>The reward popup now open, or null.</summary>
    public static ShowGetAwardScript AwardPopup() { return GameObject.Find("ShowGetAwardSinginPage(Clone)")?.GetComponent<ShowGetAwardScript>(); }

    public static GameObject Child(GameObject parent, string path)
    {
        GameObject current = parent;
        foreach (string name in path.Split('/'))
        {
            Transform found = current.transform.Find(name);
            if (found == null)
            {
                var go = new GameObject(name);
                go.transform.SetParent(current.transform, false);
                found = go.transform;
            }
            current = found.gameObject;
        }
        return current;
    }
}
