/*
 * Checks rules that sit beneath the pages. The first test covers how RedTaskData orders task IDs
 * from saved progress codes. The second covers how time strings are split and countdowns measured
 * from the web clock's CurrentTime. The third covers how setting the game controller's daily
 * counters rewrites task progress and sets the task page's buttons. The progress codes seen here
 * are below 1 for partial, 1 or 1.1 for ready to claim, and 1.25 or 1.3 for claimed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RulesTests
{
    [Fact]
    public void TaskListsShowTheReadyTasksFirstAndTheClaimedOnesLast()
    {
        TestWorld.New();
        TestWorld.Launch();
        MyLitJosnControllerScript save = MyToolsScript.Instance.JsonController;
        // 1.3f and 1.1f are floats widened to double, so the stored values are the float values.
        // Later asserts compare against the same float literals.
        double[] daily = { 1.3f, 0.5, 1, 0, 1.1f };
        for (int id = 1; id <= 5; id++)
            save.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, id, TaskDataEnum.progress, daily[id - 1]);
        save.SaveDateToLitJson(JsonDateNameEnum.lineArr, 1, TaskDataEnum.progress, 1.3f);
        save.SaveDateToLitJson(JsonDateNameEnum.lineArr, 4, TaskDataEnum.progress, 1);
        save.SaveDateToLitJson(JsonDateNameEnum.lineArr, 7, TaskDataEnum.progress, 0.5);

        var order = new RedTaskData();

        // Daily progress is 1.3, 0.5, 1, 0, 1.1 for ids 1 to 5. The ready tasks come first (5 at
        // 1.1, then 3 at 1), then 2 at 0.5, then 4 at 0, and the claimed task 1 comes last.
        Assert.Equal(new[] { 5, 3, 2, 4, 1 }, order.ReadTaskID(TaskKingEnum.EveryDayTask));
        // Line tasks: 4 is ready, 7 is partial, the untouched ids follow in id order, and the
        // claimed task 1 comes last.
        Assert.Equal(new[] { 4, 7, 2, 3, 5, 6, 8, 9, 10, 1 }, order.ReadTaskID(TaskKingEnum.LinTask));
    }

    [Fact]
    public void TimeStringsSplitInTheDeviceFormAndCountdownsCountSecondsAcrossMidnight()
    {
        TestWorld.New();
        GameControllerScript game = TestWorld.Launch();
        Object.Destroy(game.GetComponent<WEBTimeManagerScript>()); // the test sets the web time
        EngineHost.RunFrame(); // gone at the end of the frame, its last poll included
        GameplayTests.TaskPagePrefabs();
        TaskIDScript row = Object.Instantiate(Resources.Load<GameObject>("UI/Task/TaskBGImageBig")).GetComponent<TaskIDScript>();
        row.ID = 5; // the video-button task (type 4)
        row.taskKing = JsonDateNameEnum.evelyDayArr;
        Transform background = row.getTaskAward.transform.Find("ButtonBG");
        var countdown = background.GetComponent<DownTImeButtonScript>();

        // GetTimeSqite splits a time string into year, month, day, hour, minute and second.
        Assert.Equal(new[] { 2026, 12, 14, 5, 36, 15 }, countdown.GetTimeSqite("2026/12/14 05:36:15"));
        // A DateTime written by the current culture must split the same way, so the device's own
        // format is accepted.
        Assert.Equal(new[] { 2026, 1, 5, 7, 8, 9 }, countdown.GetTimeSqite(new System.DateTime(2026, 1, 5, 7, 8, 9).ToString()));

        // This PlayerPrefs key holds the start of the 120 s countdown on the video-button task.
        PlayerPrefs.SetString("ButtonTimerTask", "2026/12/14 23:59:30");
        WEBTimeManagerScript.CurrentTime = "2026/12/15 0:00:45"; // 75 s of 120
        EngineHost.RunFrame();
        // The remaining time is shown as minutes and seconds separated by " : ".
        Assert.Equal("00 : 44", background.Find("DownTimeBGImage/Text").GetComponent<Text>().text);
        Assert.False(row.getTaskAward.GetComponent<Button>().enabled);
        WEBTimeManagerScript.CurrentTime = "2026/12/15 0:01:29"; // 119 s: the countdown ends
        EngineHost.RunFrame();
        Assert.True(row.getTaskAward.GetComponent<Button>().enabled);
        // The key is deleted when the countdown ends, so the wait does not resume on the next
        // load.
        Assert.False(PlayerPrefs.HasKey("ButtonTimerTask"));

        // the one-hour countdown (work shift)
        var shift = new GameObject("GoWorkButton");
        Button work = shift.AddComponent<Button>();
        GameObject label = TestWorld.Child(shift, "DownTime");
        TestWorld.Child(label, "Text").AddComponent<Text>();
        int ended = 0;
        var hour = label.AddComponent<DownTimerTextScript>();
        // A sixty-minute countdown, as used by a work shift.
        hour.MaxMintue = 60;
        hour.StartDownTimer = "2026/12/14 23:58:00";
        // The callback counts how often the countdown reports its end; it must fire once.
        hour.actionTime = () => ended++;
        WEBTimeManagerScript.CurrentTime = "2026/12/15 0:00:05"; // 125 s
        EngineHost.RunFrame();
        Assert.Equal("57:54后领取奖励", hour.showDownText.text);
        Assert.False(work.enabled);
        WEBTimeManagerScript.CurrentTime = "2026/12/15 0:58:00"; // 3600 s
        EngineHost.RunFrame();
        Assert.True(work.enabled);
        Assert.Equal(1, ended);
        // The ended countdown hides its label.
        Assert.False(label.activeSelf);

        // sign-in compares the dates only
        WEBTimeManagerScript.CurrentTime = "2027/1/1 0:00:01";
        SingManagerScript.LastSingInTime = "2026/12/31 23:59:59";
        // The two times fall on different calendar days, so a sign-in is due. The next case is on
        // the same day and is refused.
        Assert.True(SingManagerScript.WeatherSinginDay());
        SingManagerScript.LastSingInTime = "2027/1/1 0:00:00";
        Assert.False(SingManagerScript.WeatherSinginDay());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ProgressCodesSetTheButtonsAndClaimedProgressIsKept()
    {
        GameControllerScript game = TestWorld.InGame();
        MyLitJosnControllerScript save = MyToolsScript.Instance.JsonController;
        save.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, 1, TaskDataEnum.progress, 1.3f);
        save.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, 2, TaskDataEnum.progress, 1.25);
        save.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, 5, TaskDataEnum.progress, 1.3f);

        // The counters are set without running a frame, and the asserts below expect the saved
        // progress to be rewritten already.
        game.OnDayAccomplishLevel = 1;  // task 1: 1 of 3, but claimed
        game.OnDayWeatherSingin = 1;    // task 2: 1 of 1, but at 1.25
        game.OnDayLuckyNum = 2;         // task 3: 2 of 3
        game.OnDayLookVideNum = 7;      // task 4: 7 of 5

        double[] progress = save.ReadLitJson().evelyDayArr.Select(t => t.progress).ToArray();
        // Task 3 is 2 of 3 = 2/3. Task 4 is capped at 1 although 7 of 5 are done. The claimed
        // codes 1.3 and 1.25 are kept as they are.
        Assert.Equal(new double[] { 1.3f, 1.25, 2 / 3f, 1, 1.3f }, progress);
        // HaveNewTaskAccomplish counts the tasks ready to claim, here only task 4.
        Assert.Equal(1, game.HaveNewTaskAccomplish); // task 4

        save.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, 5, TaskDataEnum.progress, 0);
        game.OnDayAccomplishLevel = 2;
        // Task 5 was reset to 0, and the next counter change sets it back to 1.1.
        Assert.Equal(1.1f, save.ReadLitJson().evelyDayArr[4].progress); // the video-button task is ready until claimed
        // Tasks 4 and 5 are now ready.
        Assert.Equal(2, game.HaveNewTaskAccomplish);

        GameplayTests.TaskPagePrefabs();
        MyToolsScript.Instance.CreatUGUI(UINameEnum.TaskPageCanvas);
        // Two frames let the page build its rows before they are read.
        EngineHost.RunFrames(2);
        Transform content = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/Scroll View/Viewport/Content");
        // Finds the row by task id, because the list is shown in ready-first order rather than by
        // id.
        TaskIDScript Row(int id) => Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<TaskIDScript>()).Single(r => r.ID == id);
        string Buttons(int id) => Row(id).gotoAccomplishTask.activeSelf ? "go" : Row(id).getTaskAward.activeSelf ? "claim" : Row(id).UpGetAward.activeSelf ? "claimed" : "none";
        // Codes 1.3 and 1.25 both show the claimed marker, 2/3 shows go, and 1 and 1.1 show claim.
        Assert.Equal(new[] { "claimed", "claimed", "go", "claim", "claim" }, Enumerable.Range(1, 5).Select(Buttons));
        Assert.Empty(EngineHost.Exceptions);
    }
}
