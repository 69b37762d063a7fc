/// <summary>
/// 广告类型,播放后由 VideoTimer_Action 冷却
/// </summary>
public enum KaiPingEnum
{
    none,
    splash,
    expressFeed,
    fullScreen,
    expressReward,
    wxLogin
}
