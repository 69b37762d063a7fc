using UnityEngine;

/// <summary>
/// 优量宝广告
/// </summary>
public class YLBAdManager
{
    /// <summary>
    /// 当前安卓设备上活动的Activity
    /// </summary>
    public static AndroidJavaObject GetActivity()
    {
        return HttpTool.GetActivity();
    }
}
