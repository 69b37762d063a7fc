/// <summary>
/// 每日任务类型,数值与表格 tasktype 对应
/// </summary>
public enum EveryDayTaskEnum
{
    classType = 0,
    openDouble = 1,
    equipProgress = 2,
    andEnd = 3,
    allEnd = 4
}
