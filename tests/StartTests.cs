/*
 * Launches the game in a fresh test world and checks what startup produces. The first test checks
 * the loaded task tables, the save file seeded on disk and the launch calls; the second changes
 * state, relaunches without wiping the save and expects that state back.
 */
using System.IO;
using System.Linq;
using LitJson;
using Umeng;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartLoadsTablesSeedsTheSaveAndStartsTheLaunchCallsOnce()
    {
        TestWorld.New();
        GameControllerScript game = TestWorld.Launch();

        Assert.Equal(10, StaticData.Ins.LinetaskdateDataAutoDate.Count);
        Assert.Equal(5, StaticData.Ins.DailytaskDataAutoData.Count);
        Assert.Equal(100, StaticData.Ins.LinetaskdateDataAutoDate[10].level);
        Assert.Equal(4, StaticData.Ins.DailytaskDataAutoData[5].tasktype);
        Assert.Equal(10, StaticData.Ins.DailytaskDataAutoData[5].level);

        // New pointed persistentDataPath at a new temp folder, so this file can only be the one
        // seeded by this launch.
        SaveJsonScripts save = JsonMapper.ToObject<SaveJsonScripts>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "JsonData.json")));
        Assert.Equal(1, save.Level);
        Assert.Equal(0, save.GoldNum);
        Assert.Equal(0, save.RedPackge);
        Assert.Equal(10, save.lineArr.Length);
        Assert.Equal(5, save.evelyDayArr.Length);
        Assert.Equal(1, game.LevelNum);

        // The launch calls: Umeng first, one splash, the ad token and the ad config from the server.
        HttpTool tool = game.GetComponent<HttpTool>();
        // Waits on all three conditions together, since the ad token, ad config and RefreshApk log
        // arrive in no fixed order.
        Assert.True(EngineHost.RunUntil(() => tool.AdToken != "" && AdManager.Get.AvdID == 0 && EngineHost.LogLines.Any(l => l.StartsWith("RefreshApk"))));
        Assert.Equal(1, EngineHost.LogLines.Count(l => l == "[Ads] splash shown"));
        Assert.StartsWith("[Umeng] started", EngineHost.LogLines.First(l => l.StartsWith("[Umeng]")));
        Assert.Equal(0, WeatherLoadPageOffLine.CountLoadSceneUpNewApk);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ASecondStartReadsTheSaveBack()
    {
        TestWorld.New();
        GameControllerScript game = TestWorld.Launch();
        game.LevelNum = 7;
        game.Force = 3;

        // Relaunch resets statics but keeps the data path, so the next Launch reads this test's
        // save.
        TestWorld.Relaunch();
        game = TestWorld.Launch();

        Assert.Equal(7, game.LevelNum);
        Assert.Equal(3, game.Force);
        Assert.Equal(10, MyToolsScript.Instance.JsonController.ReadLitJson().lineArr.Length);
    }
}
