/// <summary>
/// UI界面预制体名称
/// </summary>
public enum UINameEnum
{
    /// <summary>
    /// ClearingLoseCanvas is 0, and each later member is one more than the previous.
    /// </summary>
    ClearingLoseCanvas,
    ClearingWinRedPackageCanvas,
    CongratulationPackge,
    LuckTurntableCanvas,
    SinginCanvas,
    TaskPageCanvas,
    MyMessagePageCanvas
}
