/// <summary>
/// Json存储数据的名称
/// </summary>
public enum JsonDateNameEnum
{
    /// <summary>
    /// Values follow declaration order from 0, so inserting a member renumbers every later one.
    /// </summary>
    ForceLevel,
    SpeedLevel,
    ElasticityLevel,
    Level,
    GoldNum,
    OFFLine,
    RedPackge,
    WXToken,
    WXName,
    WXconUrl,
    lineArr,
    evelyDayArr
}
