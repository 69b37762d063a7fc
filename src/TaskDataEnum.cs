/// <summary>
/// 任务数据字段
/// </summary>
public enum TaskDataEnum
{
    progress,
    accomplish
}
