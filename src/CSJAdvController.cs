/*
 * Shows the splash and full-screen video ads through AdNetwork; each close callback starts the
 * matching KaiPingEnum cooldown, and the full-screen video first sends a scene ad statistics
 * event.
 */
using Ads;

/// <summary>
/// 穿山甲广告: 开屏广告和全屏视频
/// </summary>
public class CSJAdvController
{
    public static CSJAdvController _instance = new CSJAdvController();

    public void LoadSplashAd()
    {
        AdNetwork.ShowSplash(() => GameControllerScript.VideoTimer_Action(KaiPingEnum.splash));
    }

    public void ShowExpressFullScreenVideoAd()
    {
        UnityDoDesSingle<StatisticsManager>.Get.SendSceneAdEvent();
        AdNetwork.ShowFullScreenVideo(() => GameControllerScript.VideoTimer_Action(KaiPingEnum.fullScreen));
    }
}
