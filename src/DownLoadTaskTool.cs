/*
 * Starts the app-download ad task only while today's remaining count is positive, otherwise shows
 * a message. It sends a platform-specific and a general start event, and when AdNetwork reports
 * the app downloaded, it stores 1 under count_ssdsd and refreshes the task page text.
 */
using Ads;
using UnityEngine;

/// <summary>
/// 下载应用任务: 播放下载广告,应用下载完成后可领取奖励
/// </summary>
public class DownLoadTaskTool : UnityDoDesSingle<DownLoadTaskTool>
{
    public void StartTask()
    {
        if (Loading_TaskPage_Script.Task_Today_LoadingAppNum <= 0)
        {
            GameControllerScript.ToolMessage_Action("今日下载任务次数已经用完!");
            return;
        }
        int avdID = AdManager.Get.AvdID;
        StatisticsManager.Get.SetEventId(avdID == 0 ? StatisticsConfig.EventId.StartDownLoadCSJTaskNum : StatisticsConfig.EventId.StartDownLoadYLBTaskNum);
        StatisticsManager.Get.SendEvent();
        StatisticsManager.Get.SendEvent(StatisticsConfig.EventId.StartDownLoadTaskNum);
        AdNetwork.ShowDownloadApp(avdID, () =>
        {
            // 下载完成,任务可领取 (Loading_TaskPage_Script.Count)
            PlayerPrefs.SetInt("count_ssdsd", 1);
            Loading_TaskPage_Script.RefreShowText_Loading();
        });
    }
}
