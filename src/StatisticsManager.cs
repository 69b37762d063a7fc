/*
 * Wraps the analytics SDK as a singleton. Init starts it with the app key and a channel id. Custom
 * events are sent under an EventId's enum name, either stored earlier through SetEventId or passed
 * in directly. Level start, finish and fail are reported with the level as a string.
 */
using Umeng;
using UnityEngine;

public class StatisticsManager :UnityDoDesSingle<StatisticsManager>
{
    public StatisticsConfig.EventId EventId;
    //友盟统计

    /// <summary>
    /// 启动
    /// </summary>
    public void Init()
    {
        Analytics.StartWithAppKeyAndChannelId(StatisticsConfig.AppId, "tt100");
    }

    /// <summary>
    /// 设置ID
    /// </summary>
    /// <param name="eventId"></param>
    public void SetEventId(StatisticsConfig.EventId eventId)
    {
        // The stored id stays until another is set, so every later parameterless SendEvent reports
        // it again.
        EventId = StatisticsConfig.EventId.Empty;
        EventId = eventId;
    }

    /// <summary>
    /// b发送消息
    /// </summary>
    public void SendEvent()
    {
        Debug.Log("友盟消息发送成功");
        Debug.Log(EventId.GetRemark());
        // The enum member name is the event key; the Remark text is only logged.
        Analytics.Event(EventId.ToString());
    }

    /// <summary>
    /// b发送消息
    /// </summary>
    public void SendEvent(StatisticsConfig.EventId eventId)
    {
        Debug.Log("友盟消息发送成功");        
        Debug.Log(eventId.GetRemark());
        Analytics.Event(eventId.ToString());
    }

    public void StartLevel(int level)
    {
        GA.StartLevel(LevelToString(level));
    }

    public void FinishLevel(int level)
    {
        GA.FinishLevel(LevelToString(level));
    }

    public void FailLevel(int level)
    {
        GA.FailLevel(LevelToString(level));
    }

    string LevelToString(int level)
    {
        // Levels above 200 all report as "200", e.g. 350 → "200". Lower values pass through
        // unchanged, including zero and negative ones.
        if (level > 200)
        {
            return "200";
        }

        return level.ToString();
    }

    /// <summary>
    /// b发送看视频广告
    /// </summary>
    public void SendAdEvent()
    {

        Debug.Log("友盟---看广告了");        
        Analytics.Event("RewardedVideo");
    }

    /// <summary>
    /// b发送看场景广告
    /// </summary>
    public void SendSceneAdEvent()
    {

        Debug.Log("友盟---全屏视频");
        Analytics.Event("FullScreenVideo");
    }
}
