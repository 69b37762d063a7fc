/// <summary>
/// 领取红包奖励的类型
/// </summary>
public enum GetAwardKing
{
    singin,
    online,
    lineTask,
    everyDay
}
