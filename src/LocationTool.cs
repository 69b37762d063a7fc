/// <summary>
/// 设备判断
/// </summary>
public class LocationTool : UnityDoDesSingle<LocationTool>
{
    /// <summary>
    /// 设备有安装应用的权限时才开启下载任务
    /// </summary>
    public bool IsCanOpenDownLoadTask
    {
        get { return !GameControllerScript.Instance.JudgeInstall(); }
    }
}
