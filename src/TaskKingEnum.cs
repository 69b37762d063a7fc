/// <summary>
/// 任务类型:主线任务,每日任务
/// </summary>
public enum TaskKingEnum
{
    LinTask,
    EveryDayTask
}
