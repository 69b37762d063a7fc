/*
 * Plays rewarded videos and pays out whichever reward the caller picked beforehand. Callers set
 * the static lookvideoKing, plus the matching adv_* amount, task ID or skill number, and then call
 * AdvPlayVideo. The static count field is a gate: AdvPlayVideo refuses a new video while a request
 * is pending. Awake builds the two callbacks handed to the ad manager, so an instance must have
 * woken before any video is requested. The reward callback leads to SetLookVideoAward, which
 * updates GameControllerScript state for the chosen kind, refreshes that screen and then sends the
 * shared statistics and server calls.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public class AdvertisingGetAwardScript : MonoBehaviour
{
    /// <summary>
    /// Reward callback given to AdManager. It stays null until Awake has run on an instance.
    /// </summary>
    public static System.Action WaitTowSec_action;
    /// <summary>
    /// Reset to 0 both when a reward is granted and one second after videoClosed_Action fires.
    /// </summary>
    public static int count;
    /// <summary>
    /// Read only after the video has finished, so callers must set it, and the adv_* values its
    /// branch uses, before they call AdvPlayVideo.
    /// </summary>
    public static LookVideoEnumKing lookvideoKing;
    /// <summary>
    /// Close callback. It reopens the gate one second after the ad closes, even when no reward was
    /// earned.
    /// </summary>
    private static System.Action videoClosed_Action;
    /// <summary>
    /// Red-package amount that several branches add to RedPackgeNum and that the award popups
    /// display.
    /// </summary>
    public static int adv_RedPackageNumber;
    /// <summary>
    /// Gold added by the pass, offline and loss branches.
    /// </summary>
    public static int adv_GoldNumber;
    /// <summary>
    /// Multiplier for the level-clear reward. Only 3, 6, 8 and 10 use up a remaining-use counter;
    /// any other value changes no counter.
    /// </summary>
    public static int adv_BeiLV;
    public static int adv_LineTaskID;
    /// <summary>
    /// Index into StaticData.Ins.DailytaskDataAutoData and the key for saving daily-task progress,
    /// so it must be a valid entry before a daily-task reward is paid.
    /// </summary>
    public static int adv_EveryDayTaskID;
    /// <summary>
    /// Values 1 to 4 choose the Force, Speed, Elastic or OFFLineNum upgrade. Any other value skips
    /// the upgrade but still refreshes the attribute panel.
    /// </summary>
    public static int skillNumberCount;
    void Awake()
    {
        // 获得奖励的类型
        WaitTowSec_action = () =>
        {
            // Invoke looks the method up by its string name, so renaming SetLookVideoAward breaks
            // the payout without a compile error. The 0.1 s delay runs the payout through Unity's
            // scheduling instead of directly inside the ad callback.
            Invoke("SetLookVideoAward", 0.1f);
        };
        videoClosed_Action = () =>
        {
            // Also a name-based Invoke. The one-second delay keeps the gate shut briefly after the
            // close.
            Invoke("SetCountss", 1);
        };
    }
    public static void AdvPlayVideo()
    {
        // 没有视频在播放时播放激励视频, 看完领奖励, 关闭后重置计数
        if (count == 0)
        {
            // The counter is raised before the ad is shown, so a second tap during the video takes
            // the refusal path below.
            count++;
            UnityDoDesSingle<AdManager>.Get.ShowRewardVideo(WaitTowSec_action, videoClosed_Action);
            return;
        }
        // Any non-zero count ends here with a toast message, including when a video is still open.
        GameControllerScript.ToolMessage_Action("广告未加载!");
    }
    public void SetCountss()
    {
        count = 0;
    }
    /// <summary>
    /// Runs on the reward path. Its switch statement picks the branch from lookvideoKing. Every
    /// kind except LoadingApp then falls through to the shared counter updates and the statistics
    /// sends at the end.
    /// </summary>
    public void SetLookVideoAward()
    {
        // 获得奖励类型
        count = 0;
        // Tells the ad manager that the reward was granted before any game state changes.
        UnityDoDesSingle<AdManager>.Get.GetReward();
        // Each case first stores the statistics event ID, which SendEvent and SendAdEvent at the
        // end then report. Several kinds share one ID, for example the two task-multiplier kinds.
        switch (lookvideoKing)
        {
            // 本方法是:直接观看
            case LookVideoEnumKing.LookVodeo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.TaskDirectWatchVideo);
                AdvLookVideoGetAward();
                break;
            // 本方法是:支线任务
            case LookVideoEnumKing.LineTaskVoido:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.TaskMultiFoldVideo);
                AdvLineTaskVoidGetAward();
                break;
            // 本方法是:每日任务
            case LookVideoEnumKing.EveryDayTaskVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.TaskMultiFoldVideo);
                AdvEveryDayTaskVideoGetAward();
                break;
            // 本方法是:通关复活
            case LookVideoEnumKing.General:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.PassGoldVideo);
                AdvGeneralGetAward();
                break;
            case LookVideoEnumKing.LevelLookVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.PassHBCoinVideo);
                AdvLevelLookVideoGetAward();
                break;
            case LookVideoEnumKing.SinginLookVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.DailyCheckinVideo);
                AdvSinginLookVideoGetAward();
                break;
            case LookVideoEnumKing.OnLineLookVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.CheckinOnlineVideo);
                AdvOnLineLookVideoGetAward();
                break;
            case LookVideoEnumKing.LookVideoNum:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.TaskForcedVideo);
                AdvLookVideoNumGetAward();
                break;
            case LookVideoEnumKing.LuckyLookVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.LuckyDrawVideo);
                AdvLevelLuckyLookVideoGetAward();
                break;
            case LookVideoEnumKing.SkillUpLookVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.UpgradeVideo);
                AdvSkillUpLookVideoGetAward();
                break;
            case LookVideoEnumKing.OFFLineGoldLookVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.OfflineGoldVideo);
                AdvOFFLineGoldLookVideoGetAward();
                break;
            case LookVideoEnumKing.RedPackageOnLineLookVide:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.HBOnlineVideo);
                AdvRedPackageOnLineLookVideGetAward();
                break;
            case LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.HBVideo);
                AdvLevelRedPackageGetMoneyLookVideGetAward();
                break;
            case LookVideoEnumKing.GoWorkGetRedLookVide:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.TimeJobVideo);
                // 通关暴红包
                GoWorkGetRedLookVideGetAward();
                break;
            case LookVideoEnumKing.LoseGetLookVide:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.FailGoldVideo);
                LoseGetLookVideVideGetAward();
                break;
            case LookVideoEnumKing.QiangZhiKanShiPin:
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.TaskDirectWatchVideo);
                QiangZhiKanShiPinVideGetAward();
                break;
            case LookVideoEnumKing.LookVideoAddNum:
                // 红包赚钱广告计数
                UnityDoDesSingle<StatisticsManager>.Get.SetEventId(StatisticsConfig.EventId.WithdrawVideo);
                LookVideoAddNumADV();
                break;
            case LookVideoEnumKing.LoadingApp:
                // LoadingApp only clears the download-task flag. The return skips the video
                // counters and every statistics send below.
                UnityDoDesSingle<AdManager>.Get.OnClickDownLoadTask = 0;
                return;
        }
        // Asks the server for the red-package balance unless WXToken holds the literal compared
        // here.
        if (WXMenagerScript.WXToken != "00000")
        {
            HttpTool.httpTool.GetHbMoney(null);
        }
        // 补偿广告弹层+1;
        GameControllerScript.Instance.OnDayLookVideNum++;
        // 视频次数统计减一
        GameControllerScript.ThisTotalVideoNumber -= 1;
        // 算用户每天前置广告看的占比
        HttpTool.httpTool.SendAds();
        // Sends the event ID chosen by the case above. A kind with no matching case sends whatever
        // ID was last set.
        UnityDoDesSingle<StatisticsManager>.Get.SendEvent();
        UnityDoDesSingle<StatisticsManager>.Get.SendAdEvent();
    }

    /// <summary>
    ///  看完视频并且视频播放完毕通关界面领的奖励的奖励  
    /// </summary>
    private static void AdvLevelLookVideoGetAward()
    {
        // Level-clear reward. (LevelNum - 1) % 5 == 0 holds for LevelNum 1, 6, 11 and so on. For
        // example, 6 gives 5 % 5 = 0 and raises the flag, while 7 gives 1 and does not.
        // AdvLevelRedPackageGetMoneyLookVideGetAward resets the flag to 0.
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        GameControllerScript.Instance.RedPackgeNum = GameControllerScript.Instance.RedPackgeNum + adv_RedPackageNumber;
        if ((GameControllerScript.Instance.LevelNum - 1) % 5 == 0)
        {
            GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        }
        // Example: adv_BeiLV of 6 takes one use from SiexAwardGetBut. After this,
        // LoadGameScenePlay reloads the play scene.
        switch (adv_BeiLV)
        {
            case 3:
                GameControllerScript.Instance.ThreeAwardGetBut -= 1;
                break;
            case 6:
                GameControllerScript.Instance.SiexAwardGetBut -= 1;
                break;
            case 8:
                GameControllerScript.Instance.EnghtAwardGetBut -= 1; break;
            case 10:
                GameControllerScript.Instance.TenAwardGetBut -= 1;
                break;
            default:
                break;
        }
        // 跳到下一关
        GameControllerScript.Instance.LoadGameScenePlay();
    }
    /// <summary>
    ///  本方法是每日幸运转大转盘的奖励
    /// </summary>
    private static void AdvLevelLuckyLookVideoGetAward()
    {
        // 获得所有拦截后的奖励
        LuckyTruntableControllerScript script = GameObject.Find("LuckTurntableCanvas(Clone)").transform.Find("LuckyTruntableBGImage").GetComponent<LuckyTruntableControllerScript>();
        // Works only while the turntable canvas is open. Otherwise GameObject.Find returns null
        // and the chain throws before the reward is granted.
        script.RotatiomGetAward();
    }
    /// <summary>
    /// 本方法是直接观看的奖励
    /// </summary>
    private static void AdvLookVideoGetAward()
    {
        // 观完视频领每日任务对应的相应的红包数量
        GetTaskAwardButScript.GetEveryDayTask_Action();
        // Adds the gold configured for the daily task, not adv_RedPackageNumber.
        GameControllerScript.Instance.RedPackgeNum = GameControllerScript.Instance.RedPackgeNum + StaticData.Ins.DailytaskDataAutoData[adv_EveryDayTaskID].gold;
        GameControllerScript.Instance.OnDayButtonLookVideo += 1;
        // The exact test saves progress only on the tenth view of the day. Views after that add
        // gold but never save progress again.
        if (GameControllerScript.Instance.OnDayButtonLookVideo == 10)
        {
            // Writes the same progress value that the other task branches write, and takes one
            // from the pending-task badge count.
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, adv_EveryDayTaskID, TaskDataEnum.progress, 1.3d);
            GameControllerScript.Instance.HaveNewTaskAccomplish -= 1;
        }
        // 刷新界面
        LineOrEveryDayScript script = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>();
        script.CreatTaskList();
    }
    /// <summary>
    /// Forced-count videos grant nothing here beyond rebuilding the task list. The shared counters
    /// are still updated in SetLookVideoAward.
    /// </summary>
    private static void AdvLookVideoNumGetAward()
    {
        // 刷新界面
        LineOrEveryDayScript script = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>();
        script.CreatTaskList();
    }
    /// <summary>
    /// 本方法是支线任务的奖励
    /// </summary>
    private static void AdvLineTaskVoidGetAward()
    {
        // Line-task reward. It runs the popup action, lowers the pending line-task count, adds the
        // amount and saves progress for adv_LineTaskID. The task page must be open for the refresh
        // lookup to succeed.
        AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
        GameControllerScript.Instance.HaveNewLineTaskAccomplish -= 1;
        GameControllerScript.Instance.RedPackgeNum = GameControllerScript.Instance.RedPackgeNum + adv_RedPackageNumber;
        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.lineArr, adv_LineTaskID, TaskDataEnum.progress, 1.3f);
        // 刷新界面
        LineOrEveryDayScript script = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>();
        script.CreatTaskList();
    }
    /// <summary>
    /// 本方法是每日任务的奖励
    /// </summary>
    private static void AdvEveryDayTaskVideoGetAward()
    {
        // Daily-task reward. It follows the same steps as the line task but on the daily array,
        // and it also hides the feed ad.
        AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        GameControllerScript.Instance.HaveNewTaskAccomplish -= 1;
        GameControllerScript.Instance.RedPackgeNum = GameControllerScript.Instance.RedPackgeNum + adv_RedPackageNumber;
        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, adv_EveryDayTaskID, TaskDataEnum.progress, 1.3d);
        // 刷新界面
        LineOrEveryDayScript script = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>();
        script.CreatTaskList();
    }
    /// <summary>
    /// 强制观看视频
    /// </summary>
    private static void QiangZhiKanShiPinVideGetAward()
    {
        // 强制看完视频领每日任务对应的相应的红包数量
        EveryDayTaskGetAwardKing.everyTaskGetAward_Action();
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        GameControllerScript.Instance.HaveNewTaskAccomplish -= 1;
        GameControllerScript.Instance.RedPackgeNum = GameControllerScript.Instance.RedPackgeNum + adv_RedPackageNumber;
        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, adv_EveryDayTaskID, TaskDataEnum.progress, 1.3d);
        Debug.Log(adv_EveryDayTaskID);
        // 刷新界面
        LineOrEveryDayScript script = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>();
        script.CreatTaskList();
    }
    /// <summary>
    /// 本方法是通关领金币的奖励
    /// </summary>
    private static void AdvGeneralGetAward()
    {
        // Pass reward. It adds gold, clears FlyDistance, runs the win action and opens the win
        // red-package canvas.
        GameControllerScript.Instance.GoldNum = GameControllerScript.Instance.GoldNum + adv_GoldNumber;
        GameControllerScript.Instance.FlyDistance = 0;
        ClearingWinPackageScript.winGold_Action();
        MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinRedPackageCanvas);
    }
    /// <summary>
    /// 本方法是技能升级观看视频的奖励的奖励
    /// </summary>
    private static void AdvSkillUpLookVideoGetAward()
    {
        // 技能升级
        switch (skillNumberCount)
        {
            // Each case sets a PlayerPrefs flag for that skill and raises the skill level by one.
            case 1: PlayerPrefs.SetInt("ForceCountLookVideoing", 1); GameControllerScript.Instance.Force += 1; break;
            case 2: PlayerPrefs.SetInt("SpeedCountLookVideoing", 1); GameControllerScript.Instance.Speed += 1; break;
            case 3: PlayerPrefs.SetInt("ElasticityCountLookVideoing", 1); GameControllerScript.Instance.Elastic += 1; break;
            case 4: PlayerPrefs.SetInt("OFFLineCountLookVideoing", 1); GameControllerScript.Instance.OFFLineNum += 1; break;
        }
        // Needs the attribute panel to be open, because the refresh goes through its component.
        GameObject gameObject = GameObject.Find("GameSceneCanvas/AttributeLevelBG/ShowAttributImage(Clone)");
        UpAttributeScript UpAttributeScript = gameObject.GetComponent<UpAttributeScript>();
        UpAttributeScript.RefreshShuXing();
    }
    /// <summary>
    /// 本方法是签到观看视频的奖励
    /// </summary>
    private static void AdvSinginLookVideoGetAward()
    {
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        // Check-in reward. It raises the check-in count and sets the badge flag before rebuilding
        // the check-in list, so the rebuilt list shows the new count.
        SingManagerScript.SingInNumber += 1;
        SinginTanhaoShwo.weatherSings = 1;
        AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
        // 刷新每日签到数量
        CreatSingInScript script = GameObject.Find("SinginCanvas(Clone)").transform.Find("SinginBGImage/SingInBG").GetComponent<CreatSingInScript>();
        script.CreatSinginNum();
        GameControllerScript.Instance.RedPackgeNum = GameControllerScript.Instance.RedPackgeNum + adv_RedPackageNumber;
        SingInbutScript.Action_ButtonSing();
    }
    /// <summary>
    /// 本方法是在线签到观看视频的奖励
    /// </summary>
    private static void AdvOnLineLookVideoGetAward()
    {
        // Counted before the popup and refresh run, so the rebuilt online-award UI sees the new
        // count. The SinginCanvas must be open.
        OnLineTimeManagerScript.OnLineGetAwardCount += 1;

        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        AccomplishRedPackgeScript.Action_AwardRedPackageNumber();
        // 刷新每日签到数量
        OnLineGetButScript script = GameObject.Find("SinginCanvas(Clone)").transform.Find("OnLineBGImage/OnLineAwardShow").GetComponent<OnLineGetButScript>();
        script.CreatShowAwardUI();
        GameControllerScript.Instance.RedPackgeNum = GameControllerScript.Instance.RedPackgeNum + adv_RedPackageNumber;
    }
    private static void AdvOFFLineGoldLookVideoGetAward()
    {
        // Offline gold. It adds the gold and reloads the play scene.
        GameControllerScript.Instance.GoldNum += adv_GoldNumber;
        GameControllerScript.Instance.LoadGameScenePlay();
    }
    private static void AdvRedPackageOnLineLookVideGetAward()
    {
        // Adds the amount, advances the online red-package counter, runs its action and then
        // spawns a popup that shows adv_RedPackageNumber.
        GameControllerScript.Instance.RedPackgeNum += adv_RedPackageNumber;
        OnLineRedPackageScript.getAwardCountOnLine += 1;
        OnLineRedPackageScript.Action_GetOnLineRedPackageAward();
        GameObject UI = GameObject.Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage"));
        UI.GetComponent<ShowGetAwardScript>().count = 1;
        UI.GetComponent<ShowGetAwardScript>().awardNumber = adv_RedPackageNumber;
    }
    /// <summary>
    /// 本方法是继续赚钱的广告
    /// </summary>
    private static void AdvLevelRedPackageGetMoneyLookVideGetAward()
    {
        // Opens the get-money page, refreshes it and clears the flag set by the level-clear
        // branch.
        GameObject.Instantiate(Resources.Load("UI/UIPage/RedPackage/GetMoneyPageRedPackageCanvas"));
        CreatPackagePageScript.refreshRedPage_Action_Red();
        GameControllerScript.CreatRedPackageGetMoneyCount = 0;
    }
    /// <summary>
    /// 本方法是上班通关暴红包的红包
    /// </summary>
    private static void GoWorkGetRedLookVideGetAward()
    {
        // Adds the amount and spawns the same award popup as the online red-package branch.
        GameControllerScript.Instance.RedPackgeNum += adv_RedPackageNumber;
        GameObject gameObject = GameObject.Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage"));
        ShowGetAwardScript script = gameObject.GetComponent<ShowGetAwardScript>();
        script.awardNumber = adv_RedPackageNumber;
        script.count = 1;
    }
    /// <summary>
    /// 本方法是失败收入财富观看视频的奖励
    /// </summary>
    private static void LoseGetLookVideVideGetAward()
    {
        // Loss reward. It adds gold, clears FlyDistance and reloads the play scene.
        GameControllerScript.Instance.GoldNum = GameControllerScript.Instance.GoldNum + adv_GoldNumber;
        GameControllerScript.Instance.FlyDistance = 0;
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        GameControllerScript.Instance.LoadGameScenePlay();
    }
    /// <summary>
    /// 本方法是观看视频添加提现金额
    /// </summary>
    public static void LookVideoAddNumADV()
    {
        // 看完视频之后摧毁倒计时
        GetMoneyDownTimeScript.DownTime_Action();
        // 看完视频添加对应的红包数量
        GetMoneyXianZhiLookVideo.GetMoneyXianZhiLookVideo_Action();
    }
}
