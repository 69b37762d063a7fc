/// <summary>
/// Plain data classes that MyLitJosnControllerScript serializes with LitJson. They hold player
/// levels, gold and red-packet numbers, the WX string fields, and two task arrays whose entries
/// carry a 1-based id, a progress value and a completion count.
/// </summary>
public class SaveJsonScripts
{
    #region 玩家数据
    public int ForceLevel { get; set; }
    public int SpeedLevel { get; set; }
    public int ElasticityLevel { get; set; }

    public int OFFLine { get; set; }//离线红包

    public int Level { get; set; }//当前的关卡数
    public int GoldNum { get; set; }//钱的数量
    public int RedPackge { get; set; }//红包的奖励数量
    #endregion
  
    public string WXToken { get; set; }
    public string WXName { get; set; }
    public string WXconUrl { get; set; }

    /// <summary>
    /// Both arrays stay null until the task-array overload of SaveDateToLitJson first creates them.
    /// </summary>
    public LineTaskClass[] lineArr;//主线任务的数据传入数据到Json
    public EveryDayTaskClass[] evelyDayArr;//每日任务的数据序列化得到数据
}
/// <summary>
/// 主线任务的类型序列化数据
/// </summary>
public class LineTaskClass
{
    public int id { get; set; }
    public double progress { get; set; }
    public int accomplish { get; set; }
}
/// <summary>
/// 每日任务序列化数据
/// </summary>
public class EveryDayTaskClass
{
    public int id { get; set; }
    public double progress { get; set; }
    public int accomplish { get; set; }
}
