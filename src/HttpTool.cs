/*
 * Sends the game's server requests and applies their answers to game state. Each public method
 * takes a fresh HttpControl from HttpPostListConfig, fills its JSON content or expire, sets
 * incident.OnCompleted to parse the reply with LitJson, and starts HttpRank, which runs SendMsg as
 * a coroutine. Callbacks therefore run on the main thread after the response. Replies update
 * static values on WXMenagerScript, GameControllerScript and other classes. Awake publishes the
 * instance in httpTool for static access, and the Android helpers read the device id and channel
 * from a Java class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// https请求管理
/// 
/// </summary>
public class HttpTool : MonoBehaviour
{


    /// <summary>
    /// Persisted in PlayerPrefs under the key "AdToken"; an empty string means no ad token has been
    /// received yet, which is what AdSLogin checks.
    /// </summary>
    public string AdToken
    {

        get { return PlayerPrefs.GetString(nameof(AdToken), ""); }
        set { PlayerPrefs.SetString(nameof(AdToken), value); }
    }



    /// <summary>
    /// Set by Awake, so it stays null until an instance has awoken, and the last instance to awake
    /// replaces any earlier one.
    /// </summary>
    public static HttpTool httpTool;

    /// <summary>
    /// 当前安卓设备上活动的Activity
    /// </summary>
    private static AndroidJavaObject activity;


    void Awake()
    {
        httpTool = this;
    }


    public static string GetChannelName()
    {
        // Calls the static Java method GetchannelName through the Android JNI bridge; a new
        // AndroidJavaClass handle is made on every call.
        AndroidJavaClass jc = new AndroidJavaClass("com.solrezo.install.GetAppTool");

        return jc.CallStatic<string>("GetchannelName");
    }


    public static string GetAppDevice_id()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.solrezo.install.GetAppTool");

        // The Java method receives the current Activity from GetActivity as its argument.
        return jc.CallStatic<string>("GetDevice_id", GetActivity());
    }

    internal static AndroidJavaObject GetActivity()
    {

        // The activity is fetched from UnityPlayer.currentActivity on the first call and reused on
        // every later call.
        if (activity == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }


        return activity;
    }


    /// <summary>
    /// 获取广告令牌
    /// </summary>
    public void AdSLogin()
    {
        // Registers the device only when no ad token is stored, sending its id and channel to the
        // stat/newuser endpoint.
        if (string.IsNullOrEmpty(AdToken))
        {
            HttpControl post = HttpPostListConfig.NewUser;
            JsonData mydata = new JsonData()
            {
                ["device_id"] = GetAppDevice_id(),
                ["channel"] = GetChannelName()
            };
            post.content = mydata.ToJson();
            post.incident.OnCompleted = (data) =>
            {
                Debug.Log("sdefgrggggggrrrrrrrrrrrrrrrrrrrr  " + data);

                // Checked again inside the callback so a token already saved by an earlier reply
                // is kept rather than replaced.
                if (string.IsNullOrEmpty(AdToken))
                {
                   
                    JsonData outData = JsonMapper.ToObject(data);
                    // Only a status of 1 stores data.token; any other reply leaves AdToken empty,
                    // so the next AdSLogin call registers again.
                    if (outData["status"].ToString() == "1")
                    {
                        Debug.Log("获取到的广告Token");
                        AdToken = outData["data"]["token"].ToString();
                    }
                }
            };
            StartCoroutine(HttpRank(null, post));
        }
    }
    /// <summary>
    /// 发送广告统计
    /// </summary>
    public void SendAds()
    {
        // Reports one ad view with the stored AdToken; if AdSLogin has not succeeded yet, the
        // token sent is an empty string.
        HttpControl post = HttpPostListConfig.Incview;
        post.content = new JsonData()
        {
            ["token"] = AdToken
        }.ToJson();
        Debug.Log("发送广告统计");
        post.incident.OnCompleted = (data) => { Debug.Log("AAAAAAA + 广告统计发送成功"); };
        StartCoroutine(HttpRank(null, post));
    }



    /// <summary>
    /// Starts every request at once, then checks once per frame and stops as soon as any one
    /// reports done, so with several posts the rest may still be running when action is called.
    /// Because SendMsg sets its done flag on failure too, action also runs after an error.
    /// </summary>
    public IEnumerator HttpRank(Action action = null, params HttpControl[] post)
    {

        for (int i = 0; i < post.Length; i++)
        {
            StartCoroutine(post[i].SendMsg());

        }
        while (true)
        {
            foreach (var item in post)
            {
                if (item.GetIsWancheng)
                {
                    if (action != null) action();
                    yield break;
                }
            }
            // Yielding 0 waits a single frame before the next poll.
            yield return 0;
        }
    }


    /// <summary>
    /// 发送看广告数据后 上传红包币数量
    /// </summary>
    public void UploadingHbMoney(int HBMoney)
    {
        // Sends a body holding only Diamond with no OnCompleted, so the reply is ignored.
        HttpControl post = HttpPostListConfig.WXSetHBMoney;
        JsonData getjson = new JsonData()
        {
            ["Diamond"] = HBMoney
        };
        post.content = getjson.ToJson();
            
        StartCoroutine(HttpRank(null, post));

    }


    public void RefreshWebData(Action action = null)
    {
        HttpControl post = HttpPostListConfig.GetGameConfigData;
        post.incident.OnCompleted = (data) =>
        {
            Debug.Log("获网络数据" + data);
            JsonData mydata = JsonMapper.ToObject(data);
            Debug.Log("获网络数据" + mydata["status"]?.ToString());
            // Ad settings change only when message is "ok", and action runs afterwards either way.
            // The networks appear in the same order, tt, wn, gdt, ks, sig, in SetRank, SetEachNum
            // and SetMaxTime.
            if (mydata["message"].ToString() == "ok")
            {
                mydata = mydata["data"];
                // Ranks from the server are lowered by one before SetRank, so a ttRank of 1
                // arrives as 0.
                UnityDoDesSingle<AdManager>.Get.SetRank(int.Parse(mydata["ttRank"].ToString()) - 1, int.Parse(mydata["wnRank"].ToString()) - 1, int.Parse(mydata["gdtRank"].ToString()) - 1, int.Parse(mydata["ksRank"].ToString()) - 1, int.Parse(mydata["sigRank"].ToString()) - 1);
                UnityDoDesSingle<AdManager>.Get.SetEachNum(int.Parse(mydata["ttNum"].ToString()), int.Parse(mydata["wnNum"].ToString()), int.Parse(mydata["gdtNum"].ToString()), int.Parse(mydata["ksNum"].ToString()), int.Parse(mydata["sigNum"].ToString()));
                UnityDoDesSingle<AdManager>.Get.SetMaxTime(int.Parse(mydata["ttTime"].ToString()), int.Parse(mydata["wnTime"].ToString()), int.Parse(mydata["gdtTime"].ToString()), int.Parse(mydata["ksTime"].ToString()), int.Parse(mydata["sigTime"].ToString()));
            }
            action?.Invoke();
        };
        StartCoroutine(HttpRank(null, post));
    }

  

    /// <summary>
    /// 微信提现接口
    /// </summary>
    public void WXPay(int fee, Action action = null)
    {
        HttpControl post = HttpPostListConfig.WXPay;
        // pay_order_no is Unix time in milliseconds (ticks minus the tick count at the Unix epoch,
        // divided by 10000) followed by a random number from 1 to 99. For example, 1000 ms and 7
        // give "10007".
        JsonData getjson = new JsonData()
        {
             ["appid"] = WXMenagerScript.WXID,
             ["pay_order_no"] = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000).ToString()+UnityEngine.Random.Range(1,100).ToString(),
             ["fee"] = fee,
             ["desc"] = "足球超人提现"
        };
        post.content = getjson.ToJson();
        post.incident.OnCompleted = (s) =>
        {
            
            // On "ok" the caller's action runs first. The local withdrawal counters and flags are
            // then updated, the amount toggle is refreshed, and GetHbMoney pulls the new balance.
            // Any other message is shown to the player as is.
            if (JsonMapper.ToObject(s)["message"].ToString() == "ok")
            {
                
                if (action != null) action();
                GameControllerScript.ToolMessage_Action("提现成功");
                LoadingTask_Script.GetMoney_NumCishu += 1;
                GetMoneyMessagerScript.WeatherGetMoney_Today = 1;
                GameControllerScript.TotalVideoNumber = 0;
                SelectMoneySumScript.refreshOnToggleGetMoney_Action();
                GetHbMoney();

            }
            else
            {
               
                GameControllerScript.ToolMessage_Action(JsonMapper.ToObject(s)["message"].ToString());
            }
          
        };
        StartCoroutine(HttpRank(null, post));
        
    }

    private string _passport;
    private HttpControl GetgameData
    {
        get
        {
            // 每次请求一个新的, 同时进行的两个请求不会覆盖对方的回调
            return HttpPostListConfig.GetGameData;

        }
    }


    /// <summary>
    /// action receives the total Diamond and today's Todaydiamond values; the other fields are only
    /// logged.
    /// </summary>
    public void GetHbMoney(Action<int,int> action = null)
    {
        HttpControl post = GetgameData;
        post.incident.OnCompleted = (string data) =>
         {
             // The JSON parse sits outside the try, so only failures in the field reads and
             // int.Parse calls below are caught and logged.
             JsonData outData = JsonMapper.ToObject(data);
             try
             {

                 action?.Invoke(int.Parse(outData["data"]["Diamond"].ToString()), int.Parse(outData["data"]["Todaydiamond"].ToString()));
                 Debug.Log("当前服务器提现等级:  " + int.Parse(outData["data"]["PayLevel"].ToString()).ToString());
                 Debug.Log("当前服务器代金券数量:  " + int.Parse(outData["data"]["RemainCoupon"].ToString()).ToString());
                 Debug.Log("今日已经获得红包币数量:  " + int.Parse(outData["data"]["TodayIncrCoupon"].ToString()).ToString());
                 Debug.Log("服务器游戏数据:    " + outData.ToJson());
                 // If the withdraw panel is open, its 0.3 option is toggled on once; the
                 // PlayerPrefs key "GetMoney(Clone)" keeps this from repeating on later replies.
                 if ((GameObject.Find("GetMoney(Clone)") != null) && !PlayerPrefs.HasKey("GetMoney(Clone)"))
                 {
                     GameObject.Find("GetMoney(Clone)/WithdrawPanel/NewPeopleMoneyButton/0.3").GetComponent<SelectMoneySumScript>().OnToggleGetMoney(true);
                     PlayerPrefs.SetInt("GetMoney(Clone)", 1);
                 }


             }
             catch (Exception e)
             {
                 Debug.Log(e.Message);

             }

         };
        StartCoroutine(HttpRank(null, post));

    }

    /// <summary>
    /// Sends the current WXpassport with the ad platform number, which is passed through unchanged.
    /// </summary>
    public void PostVerify(int advKing)
    {
        HttpControl post = HttpPostListConfig.PostUpVerify;
        JsonData mydata = new JsonData()
        {
            ["passport"] = WXMenagerScript.WXpassport,
            ["ad_platform"] = advKing
        };
        post.content = mydata.ToJson();
        post.incident.OnCompleted = (s) =>
        {
            
            JsonData outdata = JsonMapper.ToObject(s);
            Debug.Log("上传令牌服务器返回的消息:  "+outdata["message"]?.ToString());
            if (int.Parse(outdata["status"].ToString())==1)
            {
                outdata = outdata["data"];
                // The total video count is the sum of the three per-platform counts, e.g. 2 + 3 +
                // 1 gives 6.
                GameControllerScript.TotalVideoNumber = int.Parse(outdata["video_times_csj"].ToString()) + int.Parse(outdata["video_times_ylb"].ToString()) + int.Parse(outdata["video_times_ylh"].ToString());
                Debug.Log("令牌上传成功:  广告播放次数: " + (int.Parse(outdata["video_times_csj"].ToString()) + int.Parse(outdata["video_times_ylb"].ToString()) + int.Parse(outdata["video_times_ylh"].ToString())).ToString());
                // The video-limit panel is refreshed only when it is currently in the scene.
                if(GameObject.Find("GetMoneyLooKVideoPanelCanvas(Clone)")!=null)
                {
                    GetMoneyXianZhiLookVideo.GetMoneyXianZhiLookVideo_Action();
                }
            }
            else
            {
                
                Debug.Log( JsonMapper.ToObject(s)["message"].ToString());
            }
            
            
        };
        StartCoroutine(HttpRank(null, post));
    }


    public void GetPassportNow()
    {
        HttpControl post = HttpPostListConfig.Passport;
        JsonData mydata = new JsonData();
        mydata["expire_in"] = 20;
        // The body goes into expire rather than content, and SendMsg sends expire in place of
        // content, so the request body is {"expire_in":20}.
        post.expire = mydata.ToJson();
        post.incident.OnCompleted = (data) =>
        {
            
            JsonData outData = JsonMapper.ToObject(data);
            if (outData["data"]["passport"].ToString() != ""&&outData["data"]["passport"].ToString()!= "")
            {
                int status = int.Parse(outData["status"].ToString());

                // Status 1 stores the passport for PostVerify; status 400 or above only logs a
                // retry message, and other values do nothing.
                if (status == 1)
                {
                    WXMenagerScript.WXpassport = outData["data"]["passport"].ToString();
                    Debug.Log("获取令牌成功");

                }
                if (status >= 400)
                {
                    Debug.Log("你的网络不给力，请重试！");
                }
            }

        };
        StartCoroutine(HttpRank(null, post));
    }


    public void GetHBMaxNumber(Action<int> action = null)
    {
        HttpControl post = GetgameData;
        post.incident.OnCompleted = (string data) =>
        {
            JsonData outData = JsonMapper.ToObject(data);
            try
            { 
                if (outData["data"]["Diamond"].ToString() != "" && outData["data"]["Diamond"].ToString() != "")
                {
                        
                        // Passes only today's Todaydiamond value, after checking that Diamond is
                        // present.
                        action?.Invoke(int.Parse(outData["data"]["Todaydiamond"].ToString()));
                }
                
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }

        };
        StartCoroutine(HttpRank(null, post));

    }

    /// <summary>
    /// 提现记录
    /// </summary>
    public void WXQuery(Action<List<query>> action = null)
    {

        // A new list per call, filled once by the callback and then handed to action.
        List<query> queries = new List<query>(); 
        HttpControl post = HttpPostListConfig.WXquery;
        post.incident.OnCompleted = (s) =>
        {
            JsonData outData = JsonMapper.ToObject(s);
            Debug.Log("提现记录的长度: "+ outData["data"]["list"].Count.ToString());
            LoadingTask_Script.GetMoney_NumCishu = outData["data"]["list"].Count;
            LoadingTask_Script.GetMoney_NumCishu = 2;//强制解开成就

            for (int i= 0; i< outData["data"]["list"].Count; i++)
            {
                // fee is parsed as an integer; ShowRedRecordScript displays it divided by 100.
                queries.Add(new query() { fee = int.Parse(outData["data"]["list"][i]["fee"].ToString()) , time_fmt = outData["data"]["list"][i]["time_fmt"].ToString() });
            }
            
            if (action != null) action(queries);
        };
        StartCoroutine(HttpRank(null, post));

        
    }


    public void WXGetIcon(string url,Action<Texture> action=null)
    {
        // Each avatar request gets its own HttpControl, and GetIcon is started directly, without
        // HttpRank.
        HttpControl post = new HttpControl(url);
        StartCoroutine(post.GetIcon((t) => {
            
            if (action != null) action(t);
        }));
    }

    /// <summary>
    /// Called with the WeChat name and avatar once an avatar download finishes.
    /// </summary>
    public Action<string,Texture> refreshWxData;

    public void WXSion(string code)
    {
        HttpControl post = HttpPostListConfig.WXLoin;

        void WXIconRefresh(Texture icon)
        {
            WXMenagerScript.WXIcon = icon;
            refreshWxData?.Invoke(WXMenagerScript.WXName, WXMenagerScript.WXIcon);//刷新微信头像
        }

        // "00000" is the default WXToken stores when no token is saved, so any other value means
        // an earlier login. In that case the login endpoint is called with an empty body, and the
        // avatar and balance are refreshed without parsing the login reply.
        if (WXMenagerScript.WXToken != "00000")
        {
            post = HttpPostListConfig.WXLoin;
            StartCoroutine(HttpRank(null, post));



            //刷新微信头像
            WXGetIcon(WXMenagerScript.WXIconUrl, (t) =>
            {
                WXIconRefresh(t);
            });
            //获取服务器红包数量
            GetHbMoney();

            GameControllerScript.VideoTimer_Action(KaiPingEnum.wxLogin);
            return;
        }



        JsonData json = new JsonData();
        json["appid"] = WXMenagerScript.WXID;
        json["code"] = code;
        post.content = json.ToJson();

        StartCoroutine(HttpRank(null,post));


        // Assigning OnCompleted after StartCoroutine still takes effect, since SendMsg reads it
        // only after yielding on the request, never within this call.
        post.incident.OnCompleted = (data) =>
        {
            GameControllerScript.VideoTimer_Action(KaiPingEnum.wxLogin);

            JsonData outData = JsonMapper.ToObject(data);
            // The reply's token, nickname and avatar url are saved through WXMenagerScript into
            // PlayerPrefs, so the next WXSion takes the stored-token branch.
            WXMenagerScript.WXToken = outData["data"]["token"].ToString();

            WXMenagerScript.WXName = outData["data"]["nickname"].ToString();

            WXMenagerScript.WXIconUrl = outData["data"]["avatar"].ToString();

            WXMenagerScript.WXHasWithdrawal= int.Parse(outData["data"]["game_data"]["HasWithdrawal"].ToString());
            Debug.Log("是否是老用户:" + int.Parse(outData["data"]["game_data"]["HasWithdrawal"].ToString()));

            // HasWithdrawal of 1 marks an account with earlier withdrawals. Records are queried,
            // and the server Diamond value replaces the local red packet count before the balance
            // is fetched again.
            if (WXMenagerScript.WXHasWithdrawal == 1)
            {
                //提现记录
                WXQuery();
               
                GameControllerScript.countRedPackgeNum = 1;
                Debug.Log("服务器同步到的红包数量是:  " + int.Parse(outData["data"]["game_data"]["Diamond"].ToString()));
                GameControllerScript.Instance.RedPackgeNum = int.Parse(outData["data"]["game_data"]["Diamond"].ToString());
                GetMoneyMessagerScript.wxLoginRefreshMoney_Action();
                GetHbMoney();

            }
            //刷新微信头像
            WXGetIcon(WXMenagerScript.WXIconUrl, (t) =>
            {
                WXIconRefresh(t);
            });

        };

    }


    public void RefreshApk()
    {
        HttpControl post = HttpPostListConfig.GetGameConfigData;
        post.incident.OnCompleted = (data) =>
        {
            Debug.Log("RefreshApk:    " + data);
            JsonData mydata = JsonMapper.ToObject(data);



            // The explicit int cast on JsonData requires status to be an integer in the reply.
            if ((int)mydata["status"] == 1)
            {
                mydata = mydata["data"];
                try
                {
                    // The assignment inside the condition stores the server version in
                    // versionsDownLoadOK, then compares it with the local versionsDownLoad. For
                    // example, server 5 against local 4 opens the update UI and sets
                    // CountLoadSceneUpNewApk to 1, while 4 against 4 sets it to 0.
                    if ((GameControllerScript.versionsDownLoadOK = int.Parse(mydata["zqcrDownLoadVersion"].ToString())) > GameControllerScript.versionsDownLoad)
                    {
                        GameControllerScript.DownLoadApkUrl = mydata["zqcrDownLoadUrl"].ToString();
                        Debug.Log("klklklklklklkl");

                        MyToolsScript.Instance.CreatUGUI("UIPrefab/UpDataCanvas");
                        WeatherLoadPageOffLine.CountLoadSceneUpNewApk = 1;

                    }
                    else { WeatherLoadPageOffLine.CountLoadSceneUpNewApk = 0; }
                }
                catch (Exception e)
                {
                    // A missing or non-numeric version field also clears the update flag.
                    Debug.Log(e.Message);
                    WeatherLoadPageOffLine.CountLoadSceneUpNewApk = 0;
                }
            }


        };
        StartCoroutine(HttpRank(null, post));
    }

    /// <summary>
    /// One withdrawal record: fee holds the server's integer amount and time_fmt its formatted time
    /// text.
    /// </summary>
    public class query
    {

        public int fee;
        public string time_fmt;

    }





}
