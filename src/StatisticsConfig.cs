using Umeng;
using System;
using System.Reflection;
using UnityEngine;
/// <summary>
/// Umeng settings. Each EventId name is sent as the event key, so renaming a member changes the key
/// that gets reported.
/// </summary>
public class StatisticsConfig
{

    /// <summary>
    /// App key passed to Umeng's startup call.
    /// </summary>
    public const string AppId = "YOUR_UMENG_APP_KEY";

    public enum EventId
    {
        /// <summary>
        /// 默认值空的
        /// </summary>
        [Remark("默认值空的")]
        Empty = 0,
        
        /// <summary>
        ///  提现限制弹窗激励视频
        /// </summary>
        [Remark(" 提现限制弹窗激励视频")]
        WithdrawVideo,

        /// <summary>
        ///  抽奖激励视频
        /// </summary>
        [Remark(" 抽奖激励视频")]
        LuckyDrawVideo,

        /// <summary>
        ///  签到激励视频
        /// </summary>
        [Remark(" 签到激励视频")]
        DailyCheckinVideo,

        /// <summary>
        ///  签到中在线奖励激励视频
        /// </summary>
        [Remark(" 签到中在线奖励激励视频")]
        CheckinOnlineVideo,

        /// <summary>
        ///  打工激励视频
        /// </summary>
        [Remark(" 打工激励视频")]
        TimeJobVideo,


        /// <summary>
        ///  在线红包奖励激励视频
        /// </summary>
        [Remark(" 在线红包奖励激励视频")]
        HBOnlineVideo,


        /// <summary>
        ///  升级时使用激励视频
        /// </summary>
        [Remark(" 升级时使用激励视频")]
        UpgradeVideo,

        /// <summary>
        /// This member has no Remark, so GetRemark falls back to the member name.
        /// </summary>
        TaskDirectWatchVideo,

        /// <summary>
        ///  任务多倍领取的激励视频
        /// </summary>
        [Remark(" 任务多倍领取的激励视频")]
        TaskMultiFoldVideo,

        /// <summary>
        ///  任务立即领取的激励视频
        /// </summary>
        [Remark(" 任务立即领取的激励视频")]
        TaskForcedVideo,

        /// <summary>
        ///  红包弹窗看视频
        /// </summary>
        [Remark(" 红包弹窗看视频")]
        HBVideo,

        /// <summary>
        ///  通关页面金币多倍激励视频
        /// </summary>
        [Remark(" 通关页面金币多倍激励视频")]
        PassGoldVideo,

        /// <summary>
        ///  通关页面红包币多倍激励视频
        /// </summary>
        [Remark(" 通关页面红包币多倍激励视频")]
        PassHBCoinVideo,

        /// <summary>
        ///  失败页面金币多倍激励视频
        /// </summary>
        [Remark(" 失败页面金币多倍激励视频")]
        FailGoldVideo,

        /// <summary>
        ///  离线收益的激励视频
        /// </summary>
        [Remark(" 离线收益的激励视频")]
        OfflineGoldVideo,

        /// <summary>
        ///  下载任务完成数
        /// </summary>
        [Remark(" 下载任务完成数")]
        DownLoadTaskNum,

        /// <summary>
        ///  点击穿山甲下载按钮
        /// </summary>
        [Remark("点击穿山甲下载按钮")]
        StartDownLoadCSJTaskNum,

        /// <summary>
        ///  点击尤良宝下载按钮
        /// </summary>
        [Remark("点击尤良宝下载按钮")]
        StartDownLoadYLBTaskNum,

        /// <summary>
        ///  尤良宝穿山甲按钮总点击次数
        /// </summary>
        [Remark("尤良宝穿山甲按钮总点击次数")]
        StartDownLoadTaskNum,


        /// <summary>
        ///  穿山甲完成任务数
        /// </summary>
        [Remark("穿山甲完成任务数")]
        DownLoadCSJTaskNum,

        /// <summary>
        ///  完成尤良宝任务数
        /// </summary>
        [Remark("完成尤良宝任务数")]
        DownLoadYLBTaskNum,
    }



}

/// <summary>
/// 枚举备注
/// </summary>
[AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field)]
public class RemarkAttribute : Attribute
{
    public string Name { get; private set; }

    public RemarkAttribute(string name)
    {
        Name = name;
    }
}

/// <summary>
/// Reads the RemarkAttribute text on an enum member, or returns the member name when it has none.
/// </summary>
public static class RemarkExtend
{
    /// <summary>
    /// 获取枚举备注
    /// </summary>
    public static string GetRemark(this Enum enumValue)
    {
        // This lookup only works for named members. A combined or undefined value returns a null
        // field and throws.
        FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
        if (field.IsDefined(typeof(RemarkAttribute), true))
        {
            return ((RemarkAttribute)field.GetCustomAttribute(typeof(RemarkAttribute))).Name;
        }
        return enumValue.ToString();
    }
}
