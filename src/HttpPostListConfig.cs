/*
 * Builds an HttpControl for each server endpoint under UrlTop, filling in the JSON body and the
 * saved login token where the endpoint needs them. Most members are properties that return a new
 * HttpControl on every read, so each caller gets its own content, callback and done flag.
 * GetTimestamp and WXIcon are static fields created once and shared. WXIcon takes WXIconUrl at
 * type initialization, so later changes to the stored url do not reach it.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///   接口模块
/// </summary>
public class HttpPostListConfig
{

    private const string UrlTop = "https://api.redpacket.example:15003/"; //正式环境


    /// <summary>
    /// 获取时间戳
    /// </summary>
    public static HttpControl GetTimestamp = new HttpControl(UrlTop + "ts", "", "", "");
    public static HttpControl NewUser
    {
        get
        {
            return new HttpControl(UrlTop + "stat/newuser", "", "", "");
        }
    }
    public static HttpControl Incview
    {
        get
        {
            return new HttpControl(UrlTop + "stat/incview", "", "", "");
        }
    }

    /// <summary>
    /// Built once when the class is first used, so it holds the WXID value of that moment;
    /// GetGameData and GetGameConfigData both send this same appid body.
    /// </summary>
    private static JsonData getjson = new JsonData()
    {
        ["appid"] = WXMenagerScript.WXID
    };
    public static HttpControl GetGameData
    {
        get
        {
            // WXToken is read on every access, so a token saved after login is picked up by the
            // next request.
            return new HttpControl(UrlTop + "v2/game/data/get", getjson.ToJson(), WXMenagerScript.WXToken, "");
        }
    }
    /// <summary>
    /// 获取网络配置数据
    /// </summary>
    public static HttpControl GetGameConfigData
    {
        get
        {
            return new HttpControl(UrlTop + "conf/get", getjson.ToJson(), WXMenagerScript.WXToken, "");
        }
    }
    /// <summary>
    /// 微信登录
    /// </summary>
    public static HttpControl WXLoin
    {
        get
        {
            return new HttpControl(UrlTop + "v2/wx/app/login", "", WXMenagerScript.WXToken, "");
        }
    }
    /// <summary>
    /// 发送看广告数据后 上传红包币数量
    /// </summary>
    public static HttpControl WXSetHBMoney
    {
        get
        {
            // Created with an empty body; HttpTool.UploadingHbMoney fills content before sending.
            return new HttpControl(UrlTop + "v2/game/data/set", "", WXMenagerScript.WXToken, "");
        }
    }


    public static HttpControl WXPay
    {
        get
        {
            return new HttpControl(UrlTop + "v5/qywx/pay", "", WXMenagerScript.WXToken, "");
        }
    }
    /// <summary>
    /// 提现记录
    /// </summary>
    public static HttpControl WXquery
    {
        get
        {
            return new HttpControl(UrlTop + "v2/qywx/query", "", WXMenagerScript.WXToken, "");
        }
    }
    /// <summary>
    /// 上传上一次的令牌
    /// </summary>
    public static HttpControl PostUpVerify
    {
        get
        {
            return new HttpControl(UrlTop + "passport/verify", "", WXMenagerScript.WXToken,"");
        }
    }

    /// <summary>
    /// 获取令牌
    /// </summary>
    public static HttpControl Passport
    {
        get
        {
            return new HttpControl(UrlTop + "passport", "", WXMenagerScript.WXToken, "");
        }
    }

    /// <summary>
    /// 微信头像
    /// </summary>
    public static HttpControl WXIcon = new HttpControl(WXMenagerScript.WXIconUrl);



}
