/*
 * Shows the WeChat nickname and avatar: Start replaces HttpTool's refreshWxData callback with
 * ShowWxData so later logins update this page, then shows the values already held in
 * WXMenagerScript.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 我的界面: 显示微信昵称和头像
/// </summary>
public class HeadShowScript : MonoBehaviour
{
    public Text wxName_Text;
    public RawImage wxIcon_Image;

    void Start()
    {
        // 微信登录后刷新昵称和头像
        HttpTool.httpTool.refreshWxData = ShowWxData;
        ShowWxData(WXMenagerScript.WXName, WXMenagerScript.WXIcon);
    }

    public void ShowWxData(string wxName, Texture wxIcon)
    {
        wxName_Text.text = wxName;
        wxIcon_Image.texture = wxIcon;
    }

    /// <summary>
    /// 关闭头像显示
    /// </summary>
    public void Guanbi()
    {
        gameObject.SetActive(false);
    }
}
