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
            HttpControl post = new HttpControl(UrlTop + "stat/newuser", "", "", "");
            return post;
        }
    }
    public static HttpControl Incview
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "stat/incview", "", "", "");
            return post;
        }
    }

    private static JsonData getjson = new JsonData()
    {
        ["appid"] = WXMenagerScript.WXID
    };
    public static HttpControl GetGameData
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "v2/game/data/get", getjson.ToJson(), WXMenagerScript.WXToken, "");
            
            return post;
        }
    }
    /// <summary>
    /// 获取网络配置数据
    /// </summary>
    public static HttpControl GetGameConfigData
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "conf/get", getjson.ToJson(), WXMenagerScript.WXToken, "");
            return post;
        }
    }
    /// <summary>
    /// 微信登录
    /// </summary>
    public static HttpControl WXLoin
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "v2/wx/app/login", "", WXMenagerScript.WXToken, "");
            return post;
        }
    }
    /// <summary>
    /// 发送看广告数据后 上传红包币数量
    /// </summary>
    public static HttpControl WXSetHBMoney
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "v2/game/data/set", "", WXMenagerScript.WXToken, "");
            return post;
        }
    }


    public static HttpControl WXPay
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "v5/qywx/pay", "", WXMenagerScript.WXToken, "");
            return post;
        }
    }
    /// <summary>
    /// 提现记录
    /// </summary>
    public static HttpControl WXquery
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "v2/qywx/query", "", WXMenagerScript.WXToken, "");
            return post;
        }
    }
    /// <summary>
    /// 上传上一次的令牌
    /// </summary>
    public static HttpControl PostUpVerify
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "passport/verify", "", WXMenagerScript.WXToken,"");
            return post;
        }
    }

    /// <summary>
    /// 获取令牌
    /// </summary>
    public static HttpControl Passport
    {
        get
        {
            HttpControl post = new HttpControl(UrlTop + "passport", "", WXMenagerScript.WXToken, "");
            return post;
        }
    }

    /// <summary>
    /// 微信头像
    /// </summary>
    public static HttpControl WXIcon = new HttpControl(WXMenagerScript.WXIconUrl);



}
