/// <summary>
/// 观看视频获得奖励的类型
/// </summary>
public enum LookVideoEnumKing
{
    /// <summary>
    /// LookVodeo is 0 and LoadingApp, the last, is 17; adding a member anywhere but the end shifts
    /// the values after it.
    /// </summary>
    LookVodeo,
    LineTaskVoido,
    EveryDayTaskVideo,
    General,
    LevelLookVideo,
    SinginLookVideo,
    OnLineLookVideo,
    LookVideoNum,
    LuckyLookVideo,
    SkillUpLookVideo,
    OFFLineGoldLookVideo,
    RedPackageOnLineLookVide,
    LevelRedPackageGetMoneyLookVideo,
    GoWorkGetRedLookVide,
    LoseGetLookVide,
    QiangZhiKanShiPin,
    LookVideoAddNum,
    LoadingApp
}
