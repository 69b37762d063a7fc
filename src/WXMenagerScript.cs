/*
 * Keeps the WeChat login state in static members shared by HttpTool and HttpPostListConfig. Most
 * values are stored in PlayerPrefs, so they survive restarts, and each getter writes a default the
 * first time its key is missing. WXIcon and WXpassport live only in memory and are null after each
 * launch until set.
 */
using UnityEngine;

/// <summary>
/// 本类作为与微信有关的红包提现功能管理
/// </summary>
public class WXMenagerScript
{
    public static string WXID = "YOUR_WECHAT_APP_ID";

    public static string WXCode
    {
        get
        {
            if (!PlayerPrefs.HasKey("WXCode"))
            {
                PlayerPrefs.SetString("WXCode", null);
                Debug.Log("WXCode==null");
            }
            return PlayerPrefs.GetString("WXCode");
        }

        set { PlayerPrefs.SetString("WXCode", value); }
    }



    public static string WXIconUrl
    {
        get
        {
            // With the empty default, WXGetIcon requests an empty url, which GetIcon ends without
            // calling back.
            if (!PlayerPrefs.HasKey("WXIconUrl"))
            {
                PlayerPrefs.SetString("WXIconUrl", "");
                Debug.Log("WXIconUrl==null");
            }
            return PlayerPrefs.GetString("WXIconUrl");
        }

        set { PlayerPrefs.SetString("WXIconUrl", value); }
    }
    public static string WXName
    {
        get
        {
            if (!PlayerPrefs.HasKey("WXName"))
            {
                PlayerPrefs.SetString("WXName", "");
                Debug.Log("WXName==null");
            }
            return PlayerPrefs.GetString("WxName");
        }

        set { PlayerPrefs.SetString("WxName", value); }
    }

    public static int WXHasWithdrawal//判断是否是第二次安装此游戏
    {
        get
        {
            if (!PlayerPrefs.HasKey("WXHasWithdrawal"))
            {
                PlayerPrefs.SetInt("WXHasWithdrawal", 0);
                Debug.Log("WXHasWithdrawal==null");
            }
            return PlayerPrefs.GetInt("WXHasWithdrawal");
        }

        set { PlayerPrefs.SetInt("WXHasWithdrawal", value); }
    }
    //保存登陆令牌
    public static  string WXToken
    {
        // A missing token becomes "00000", the value HttpTool.WXSion treats as not logged in; it
        // is also sent as the Authorization header until a real token is saved.
        get
        {
            if (!PlayerPrefs.HasKey("WXToken"))
            {
                PlayerPrefs.SetString("WXToken", "00000");
                Debug.Log("WXToken==null");
            }
            return PlayerPrefs.GetString("WXToken");
        }

        set { PlayerPrefs.SetString("WXToken", value); Debug.Log("WXToken updated"); }

    }




    private static Texture wxIcon;
    public static Texture WXIcon { get => wxIcon; set => wxIcon = value; }
    /// <summary>
    /// Filled by HttpTool.GetPassportNow and sent by PostVerify; it is not persisted.
    /// </summary>
    public static string WXpassport;
}
