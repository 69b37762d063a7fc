/*
 * Persistent game controller holding player progress and start-up work. Awake sets the static
 * Instance, keeps the object across scene loads, loads static tables, prepares the JSON store
 * through MyToolsScript, seeds it on first run, then copies saved stats into private fields. Start
 * initialises statistics, runs three HttpTool requests, tries the splash ad and starts a
 * five-minute coin upload loop. Many counters live in PlayerPrefs with defaults written on first
 * read; stat setters write the JSON save and refresh GameScene UI, and daily counters recompute
 * every daily task. Static ad flags gate ShowSplashAd and are reset one second after
 * VideoTimerIEnumer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// 管理游戏控制器类
/// </summary>
public class GameControllerScript : MonoBehaviour
{
    /// <summary>
    /// 激活的广告的id
    /// </summary>
    public const int OpneRed = 0;

    /// <summary>
    /// 单例
    /// </summary>
    public static GameControllerScript Instance;

    /// <summary>
    /// 游戏APK更新
    /// </summary>
    public const int versionsDownLoad = 104;
    /// <summary>
    /// 自动安装更新
    /// </summary>
    public static int versionsDownLoadOK;
    /// <summary>
    /// 固定下载地址
    /// </summary>
    public static string DownLoadApkUrl;    
    /// <summary>
    /// 视频冷却广告
    /// </summary>
    public static System.Action<KaiPingEnum> VideoTimer_Action;
    /// <summary>
    /// 参数
    /// </summary>
    public static int _splash = 1, _expressFeed = 1, _fullScreen = 1, _expressReward = 1, _wxLogin = 1;



    public static int startLoadCount = 0;//开场播放视频判定

    /// <summary>
    /// 红包币保存计数
    /// </summary>
    public static int countRedPackgeNum = 0;

    public int attackPerfect;

    /// <summary>
    /// Filled in Start from the HttpTool on this same GameObject; the upload loop calls the static
    /// HttpTool.httpTool instead.
    /// </summary>
    private HttpTool tool;
    private System.Action<int> maxHb;

    /// <summary>
    /// 最大提现券金额
    /// </summary>
    public int MAXTicketMoney
    {
        // On first read this writes the default 0, so the key exists from then on; the other
        // PlayerPrefs-backed properties here follow the same pattern, each with its own default.
        get
        {
            if (!PlayerPrefs.HasKey("MAXTicketMoney"))
            {
                PlayerPrefs.SetInt("MAXTicketMoney", 0);
            }
            return PlayerPrefs.GetInt("MAXTicketMoney");
        }
        set
        {
            // Only stores the value; unlike TicketMoney, no panel is refreshed.
            PlayerPrefs.SetInt("MAXTicketMoney", value);
        }
    }
    /// <summary>
    /// 提现券金额
    /// </summary>
    public int TicketMoney
    {
        get
        {
            if (!PlayerPrefs.HasKey("TicketMoney"))
            {
                PlayerPrefs.SetInt("TicketMoney", 0);
            }
            return PlayerPrefs.GetInt("TicketMoney");
        }
        set
        {
            PlayerPrefs.SetInt("TicketMoney", value);
            // After saving, each static refresh action runs only while its panel is found by its
            // clone name, so a closed panel is never asked to refresh.
            if (GameObject.Find("GetMoneyLooKVideoPanelCanvas(Clone)") != null)
            {
                GetMoneyXianZhiLookVideo.GetMoneyXianZhiLookVideo_Action();
            }
            if (GameObject.Find("GetMoney(Clone)") != null)
            {
                GetMoneyMessagerScript.RefreshTicket_Action();
            }
        }
    }
    /// <summary>
    /// 观看视频的总次数
    /// </summary>
    public static int TotalVideoNumber
    {
        get
        {
            if (!PlayerPrefs.HasKey("TotalVideoNumber"))
            {
                PlayerPrefs.SetInt("TotalVideoNumber", 0);
            }
            return PlayerPrefs.GetInt("TotalVideoNumber");
        }
        set
        {
            PlayerPrefs.SetInt("TotalVideoNumber", value);
        }
    }
    /// <summary>
    /// 本轮需要观看视频的次数
    /// </summary>
    public static int ThisTotalVideoNumber
    {
        get
        {
            if (!PlayerPrefs.HasKey("ThisTotalVideoNumber"))
            {
                // The per-round requirement is seeded with 30 rather than 0 on first read.
                PlayerPrefs.SetInt("ThisTotalVideoNumber", 30);
            }
            return PlayerPrefs.GetInt("ThisTotalVideoNumber");
        }
        set
        {
            PlayerPrefs.SetInt("ThisTotalVideoNumber", value);
        }
    }

    /// <summary>
    /// 运行新的播放模式  一个广告展示 要求其他所有的显示次数都增加1次
    /// </summary>
    /// <param name="king"></param>
    public void VideoTimerIEnumer(KaiPingEnum king)
    {
        // Schedules the matching reset by method name through Invoke one second later, so these
        // strings must match the public methods below; none and unmatched kinds schedule nothing.
        // Awake registers this method as VideoTimer_Action.
        switch (king)
        {
            case KaiPingEnum.none:
                break;
            case KaiPingEnum.splash:
                Invoke("Splash", 1);//播放时间    
                break;
            case KaiPingEnum.expressFeed:
                Invoke("ExpressFeed", 1);//播放时间    
                break;
            case KaiPingEnum.fullScreen:
                Invoke("FullScreen", 1);//播放时间   
                break;
            case KaiPingEnum.expressReward:
                Invoke("ExpressReward", 1);//播放时间
                break;
            case KaiPingEnum.wxLogin:
                Invoke("wxLogin", 1);//播放时间
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Each of these five Invoke targets sets only its own flag back to 1 and logs all five flags.
    /// </summary>
    public void Splash()
    {
        _splash = 1;
        Debug.Log("_splash:" + _splash + "  _expressFeed:" + _expressFeed + " _fullScreen:" + _fullScreen + " _expressReward:" + _expressReward + "_wxLogin" + _wxLogin);
    }
    public void ExpressFeed()
    {
        _expressFeed = 1;
        Debug.Log("_splash:" + _splash + "  _expressFeed:" + _expressFeed + " _fullScreen:" + _fullScreen + " _expressReward:" + _expressReward + "_wxLogin" + _wxLogin);
    }
    public void FullScreen()
    {
        _fullScreen = 1;
        Debug.Log("_splash:" + _splash + "  _expressFeed:" + _expressFeed + " _fullScreen:" + _fullScreen + " _expressReward:" + _expressReward + "_wxLogin" + _wxLogin);
    }
    public void ExpressReward()
    {
        _expressReward = 1;
        Debug.Log("_splash:" + _splash + "  _expressFeed:" + _expressFeed + " _fullScreen:" + _fullScreen + " _expressReward:" + _expressReward + "_wxLogin" + _wxLogin);
    }
    public void wxLogin()
    {
        _wxLogin = 1;
        Debug.Log("_splash:" + _splash + "  _expressFeed:" + _expressFeed + " _fullScreen:" + _fullScreen + " _expressReward:" + _expressReward + "_wxLogin" + _wxLogin);
    }

    private void OnApplicationPause(bool pause)
    {
    }
    public void ShowSplashAd()
    {
        // The splash ad needs the splash, full-screen, reward and login flags all at 1;
        // _expressFeed is not part of the check. Only _splash is then cleared, so further calls do
        // nothing until a splash reset runs through VideoTimerIEnumer.
        if (_splash == 1 && _fullScreen == 1 && _expressReward == 1 && _wxLogin == 1)
        {
            Debug.Log("开屏广告开始展示了___________________________");
            CSJAdvController._instance.LoadSplashAd();
            Debug.Log("运行");
            _splash = 0;
            Debug.Log("_splash:" + _splash + "  _expressFeed:" + _expressFeed + " _fullScreen:" + _fullScreen + " _expressReward:" + _expressReward + "_wxLogin" + _wxLogin);
        }
    }
    //软件下载  下载地址动态
    public bool JudgeInstall()
    {
        // Calls a static Java method through the Android bridge, passing the current activity, and
        // returns its boolean; this works only on the Android player with that Java class present.
        AndroidJavaClass installTool = new AndroidJavaClass("com.solrezo.install.Tool");
        return installTool.CallStatic<bool>("lacksPermission", YLBAdManager.GetActivity());
    }



    /// <summary>
    /// 飞行的距离
    /// </summary>
    public int FlyDistance { get; set; }
    /// <summary>
    /// 英雄飞行可以兑换的金币数量
    /// </summary>
    public int AGetGold
    {
        get
        {
            // Gold is distance times (0.4 + upGolde), truncated by the int cast: FlyDistance 250
            // with upGolde 0.1 gives 250 × 0.5 = 125, and 7 with upGolde 0 gives 2.8, returned as
            // 2.
            return (int)(FlyDistance * (0.4f + upGolde));
        }
    }
    /// <summary>
    /// Bonus rate added to the base 0.4 gold per unit of distance in AGetGold.
    /// </summary>
    public float upGolde;

    //金币显示脚本
    private SetGoledScript _refreshGold;


    public SetGoledScript RefreshGold
    {
        get
        {
            // Looked up by full scene path on first use and cached. A cached component from an
            // unloaded scene compares equal to null in Unity, so it is found again; the path must
            // exist when read.
            if (_refreshGold == null)
            {
                _refreshGold = GameObject.Find("GameSceneCanvas/Up/GoldBGImage").GetComponent<SetGoledScript>();
            }
            return _refreshGold;
        }
    }

    /// <summary>
    /// 创建红包界面刷新下一关还是查看视频获得红包币的次数
    /// </summary>
    public static int CreatRedPackageGetMoneyCount
    {
        // Shared with the red-packet page scripts: 1 makes CreatLevelRedGetMoneyScript call
        // GetMoney1FD and, on level 6 without withdrawal, lets the claim button open the
        // withdrawal canvas; the video branch and the next-level button set it back to 0.
        get
        {
            if (!PlayerPrefs.HasKey("CreatRedPackageGetMoneyCount"))
            {
                PlayerPrefs.SetInt("CreatRedPackageGetMoneyCount", 0);
            }
            return PlayerPrefs.GetInt("CreatRedPackageGetMoneyCount");
        }
        set
        {
            PlayerPrefs.SetInt("CreatRedPackageGetMoneyCount", value);
        }
    }

    public void ShowAwardMessage(string messageStr)
    {
        // Keeps one message popup at a time: an existing clone is destroyed before the new one is
        // made. Destroy takes effect at the end of the frame, so both briefly exist together.
        if (GameObject.Find("ShowRecordMessageCanvas(Clone)") != null)
        {
            Destroy(GameObject.Find("ShowRecordMessageCanvas(Clone)"));
        }

        GameObject recordMessageObj = Object.Instantiate(Resources.Load<GameObject>("UI/ShowRecordMessageCanvas"));
        recordMessageObj.GetComponent<ShowRecordUIImageScript>().ShowRecordMessageStr = messageStr;
    }

    /// <summary>
    /// 刷新弹窗事件
    /// </summary>
    public static System.Action<string> ToolMessage_Action;
    static AndroidJavaObject activity;
    internal static AndroidJavaObject GetActivity()
    {
        // The current Android activity is fetched from the player class once, then the cached
        // object is returned on every later call.
        if (activity == null)
        {
            var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }
        return activity;
    }
    //----------------------
    private void Awake()
    {
        // Lets other classes raise a popup through the static action; it targets whichever
        // instance ran Awake most recently.
        ToolMessage_Action = (message) =>
        {
            ShowAwardMessage(message);
        };
        VideoTimer_Action = VideoTimerIEnumer;
        Application.targetFrameRate = 60;
        // Assigned in Awake so scripts whose Start runs later can use it; DontDestroyOnLoad keeps
        // this object, and the targets of its static actions, across scene loads.
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // Static tables must be loaded before StartDataJson, which sizes the saved task arrays
        // from StaticData.Ins.
        LoadStaticData loadStaticData = new LoadStaticData();
        loadStaticData.init();
        StaticData.Start(loadStaticData);
        //---------启动游戏开始读取Json数据--------
        MyToolsScript.Instance.CreatJson();
        //每天启动的时候
        StartDataJson();

    }
    // Use this for initialization
    void Start()
    {
        // 游戏启动时开始: 统计, 广告令牌, 广告配置, 更新检查, 开屏广告, 定时上传红包币
        UnityDoDesSingle<StatisticsManager>.Get.Init();
        // Requires an HttpTool component on this GameObject; the login, web-data and APK refresh
        // calls each run once per start.
        tool = GetComponent<HttpTool>();
        tool.AdSLogin();
        tool.RefreshWebData();
        tool.RefreshApk();
        // All ad flags start at 1, so on launch the splash ad is requested unless a flag was
        // cleared earlier in this session.
        ShowSplashAd();
        StartCoroutine(UpRedMoneyHB());
    }
    /// <summary>
    /// Seconds between coin uploads; the loop reads it before every wait, so a change applies from
    /// the next wait.
    /// </summary>
    float timeCD = 300f;
    /// <summary>
    /// Endless coroutine that stops only when this object is disabled or destroyed: it waits
    /// timeCD, then uploads the current RedPackgeNum, so the first upload comes 300 seconds after
    /// Start.
    /// </summary>
    IEnumerator UpRedMoneyHB()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeCD);
            HttpTool.httpTool.UploadingHbMoney(RedPackgeNum);
        }

    }

    /// <summary>
    /// 开始处理存储数据
    /// </summary>
    public void StartDataJson()
    {
        // The presence of the StarLitJsonDate key marks a seeded save; only its presence is
        // checked, never the stored string.
        if (!PlayerPrefs.HasKey("StarLitJsonDate"))
        {
            //首次启动时有效
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.OFFLine, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ForceLevel, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.SpeedLevel, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ElasticityLevel, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.Level, 1);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.GoldNum, 0);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, 0);
            //主线任务的存储
            int lineLength = StaticData.Ins.LinetaskdateDataAutoDate.Count;
            // One zero entry per main-line task row, so the saved array length matches the static
            // table.
            int[] intArrs = StartJsonTaskDataInt(lineLength);
            double[] doArrs = StartJsonTaskDataDouble(lineLength);
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(lineLength, intArrs, JsonDateNameEnum.lineArr, doArrs);
            //每天任务的存储
            EveryDayRefresh();

            // Written after every seeding call, so a first run that stops early seeds again next
            // launch.
            PlayerPrefs.SetString("StarLitJsonDate", "sss");
        }

        // Read on every launch. The fields below are assigned directly, not through the setters,
        // so loading writes nothing back, refreshes no UI and does not apply the daily coin cap.
        SaveJsonScripts litJson = MyToolsScript.Instance.JsonController.ReadLitJson();

        //获取数据

        _force = litJson.ForceLevel;
        _speed = litJson.SpeedLevel;
        _elastic = litJson.ElasticityLevel;
        _goldNum = litJson.GoldNum;
        _levelNum = litJson.Level;
        _offLineNum = litJson.OFFLine;
        _redPackgeNum = litJson.RedPackge;
    }
    /// <summary>
    /// 连续完成足球挑战
    /// </summary>
    public int ContinuueFootBall
    {
        get
        {
            if (!PlayerPrefs.HasKey("ContinuueFootBall"))
            {
                PlayerPrefs.SetInt("ContinuueFootBall", 0);
            }
            return PlayerPrefs.GetInt("ContinuueFootBall", 0); ;
        }
        set
        {
            PlayerPrefs.SetInt("ContinuueFootBall", value);
        }
    }
    /// <summary>
    /// 每日刷新
    /// </summary>
    public void EveryDayRefresh()
    {
        // The daily array is rewritten with zero entries before the counters are reset, because
        // the counter setters below recompute progress from that array. Resetting
        // OnDayAccomplishLevel to 0 does not recompute, while each of the other four resets runs a
        // full pass.
        int eveyLength = StaticData.Ins.DailytaskDataAutoData.Count;
        int[] intArrs = StartJsonTaskDataInt(eveyLength);
        double[] doArrs = StartJsonTaskDataDouble(eveyLength);
        MyToolsScript.Instance.JsonController.SaveDateToLitJson(eveyLength, intArrs, JsonDateNameEnum.evelyDayArr, doArrs);
        //---------------------------------

        OnDayAccomplishLevel = 0;
        OnDayLookVideNum = 0;
        OnDayWeatherSingin = 0;
        OnDayLuckyNum = 0;
        OnDayButtonLookVideo = 0;

        // Achievement counters go back to 10, 3, 5 and 1, the same defaults their getters seed.
        ThreeAwardGetBut = 10;
        EnghtAwardGetBut = 3;
        SiexAwardGetBut = 5;
        TenAwardGetBut = 1;
        //离线奖励
        PlayerPrefs.SetInt("getAwardCountOnLine", 1);
        PlayerPrefs.DeleteKey("OnLineDownTimeGetAward");


        // Lucky draws are set back to 10 for the new day.
        PlayerPrefs.SetInt("LuckyDrowNumber", 10);
    }
    /// <summary>
    /// Returns num zeros; 0 gives an empty array and a negative num throws OverflowException at
    /// allocation.
    /// </summary>
    double[] StartJsonTaskDataDouble(int num)
    {
        double[] arrs = new double[num];
        for (int i = 0; i < num; i++)
        {
            arrs[i] = 0;
        }
        return arrs;
    }
    /// <summary>
    /// Int counterpart of the method above, with the same result for 0 and negative sizes.
    /// </summary>
    int[] StartJsonTaskDataInt(int num)
    {
        int[] arrs = new int[num];
        for (int i = 0; i < num; i++)
        {
            arrs[i] = 0;
        }
        return arrs;
    }

    #region 保存游戏存储数据


    //私有数据变量
    private int _force;
    /// <summary>
    /// Like _force, these hold cached saved values: in this class they are set in StartDataJson and
    /// otherwise only through the matching property setter.
    /// </summary>
    private int _speed;
    private int _elastic;
    private int _goldNum;
    private int _levelNum;
    private int _offLineNum;
    private int _redPackgeNum;
    private bool footBallMove;



    //存储字段
    /// <summary>
    /// 武力值
    /// </summary>
    public int Force
    {
        get
        {
            return _force;
        }
        set
        {
            // Saves first and caches second, so the field changes only if the save call returns;
            // Speed, Elastic, LevelNum and OFFLineNum use the same order.
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ForceLevel, value);
            _force = value;
        }
    }
    /// <summary>
    /// 速度
    /// </summary>
    public int Speed
    {
        get
        {
            return _speed;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.SpeedLevel, value);
            _speed = value;
        }
    }
    /// <summary>
    /// 弹性值
    /// </summary>
    public int Elastic
    {
        get
        {
            return _elastic;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.ElasticityLevel, value);
            _elastic = value;
        }
    }
    /// <summary>
    /// 金币数量
    /// </summary>
    public int GoldNum
    {
        get
        {
            return _goldNum;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.GoldNum, value);
            _goldNum = value;
            //更新游戏场景的金币的UI
            if (SceneManager.GetActiveScene().name == "GameScene")
            {
                Transform gold = GameObject.Find("GameSceneCanvas").transform.Find("Up/GoldBGImage");
                if (gold != null)
                {
                    gold.GetComponent<SetGoledScript>().RefreshGoldNum();
                }
            }
            if (SceneManager.GetActiveScene().name == "GameScene")
            {
                GameObject.Find("GameSceneCanvas/AttributeLevelBG/ForceBut/F").GetComponent<ShowUpAttCurrentButScript>().ShowUpBut();
                GameObject.Find("GameSceneCanvas/AttributeLevelBG/ElasticityBut/E").GetComponent<ShowUpAttCurrentButScript>().ShowUpBut();
                GameObject.Find("GameSceneCanvas/AttributeLevelBG/SpeedBut/S").GetComponent<ShowUpAttCurrentButScript>().ShowUpBut();
            }
        }
    }
    /// <summary>
    /// 当前关卡
    /// </summary>
    public int LevelNum
    {
        get
        {
            return _levelNum;
        }
        set
        {
            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.Level, value);
            _levelNum = value;
        }
    }


    /// <summary>
    /// 离线时间记录
    /// </summary>
    public int OFFLineNum
    {
        get
        {
            return _offLineNum;
        }
        set
        {

            MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.OFFLine, value);
            _offLineNum = value;
        }
    }

    /// <summary>
    /// 当前已经获取的红包币
    /// </summary>
    public int Today_GetHBNum
    {
        get
        {
            if (!PlayerPrefs.HasKey("Today_GetHBNum"))
            {
                PlayerPrefs.SetInt("Today_GetHBNum", 0);
            }
            // Daily running total of accepted coins, checked against the 10000 cap in the
            // RedPackgeNum setter.
            return PlayerPrefs.GetInt("Today_GetHBNum");
        }
        set
        {
            PlayerPrefs.SetInt("Today_GetHBNum", value);
        }
    }
    /// <summary>
    /// 红包币
    /// </summary>
    public int RedPackgeNum
    {
        get
        {
            return _redPackgeNum;
        }
        set
        {

            // countRedPackgeNum picks the path: at 0 the daily cap and tally apply; at any other
            // value the amount is stored without either, and the counter is reset afterwards.
            if (countRedPackgeNum == 0)
            {
                Debug.Log("今日已经获得的红包币数量: " + Today_GetHBNum);
                // A change that would take the day's total past 10000 is dropped and the balance
                // stays as it was; only an accepted change counts. A negative delta lowers the tally.
                if (Today_GetHBNum + (value - RedPackgeNum) > 10000)
                {
                    ToolMessage_Action("已到每日红包币获取上限!");
                    return;
                }
                // The tally adds the change from the current balance, so it must run before
                // _redPackgeNum changes. With balance 500, a daily total of 9900 and a new value
                // of 600, the total becomes 9900 + 100 = 10000, which is not above the cap; a new
                // value of 601 would be refused.
                Today_GetHBNum += (value - RedPackgeNum);
                _redPackgeNum = value;
                // Here the field is set before saving, the reverse of the stat setters above.
                MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, value);
                //保持红包币时刷新UI
                if (SceneManager.GetActiveScene().name == SceneNameEnum.GameScene.ToString())
                {
                    // With the message page open, both the top-bar label and the page's static
                    // refresh action update; otherwise only the label does. The label path is not
                    // null-checked and must exist in GameScene.
                    if (GameObject.Find("MyMessagePageCanvas(Clone)") != null)
                    {
                        GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                        SetRedPackgeScript.refreshRedPackage_Action();
                    }
                    else
                    {
                        GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                    }
                }
            }
            else
            {
                // Bypass path: the daily tally is left unchanged whatever the size of the change.
                _redPackgeNum = value;
                MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.RedPackge, value);
                //保持红包币时刷新UI
                if (SceneManager.GetActiveScene().name == SceneNameEnum.GameScene.ToString())
                {
                    if (GameObject.Find("MyMessagePageCanvas(Clone)") != null)
                    {
                        GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                        SetRedPackgeScript.refreshRedPackage_Action();
                    }
                    else
                    {
                        GameObject.Find("GameSceneCanvas/Up/RedPackgeBGImage").GetComponent<SetRedPackgeScript>().RefreshRedPackgeNum();
                    }
                }
                // Cleared here so the bypass covers one assignment only.
                countRedPackgeNum = 0;
            }

            Debug.Log(" 当前红包币的数量:" + RedPackgeNum);
        }
    }
    /// <summary>
    /// 记录是否是足球移动
    /// </summary>
    public bool FootBallMove
    {
        get
        {
            return footBallMove;
        }
        set
        {
            footBallMove = value;
        }
    }
    #endregion
    #region 每日任务记录

    /// <summary>
    /// 当天通关卡的数量
    /// </summary>
    public int OnDayAccomplishLevel
    {
        get
        {
            if (!PlayerPrefs.HasKey("OnDayAccomplishLevel"))
            {
                // Seeded with 2 on first read, unlike the other daily counters, which start at 0.
                PlayerPrefs.SetInt("OnDayAccomplishLevel", 2);
            }
            return PlayerPrefs.GetInt("OnDayAccomplishLevel");
        }
        set
        {
            PlayerPrefs.SetInt("OnDayAccomplishLevel", value);
            // Recomputes only for nonzero values, so the reset to 0 in EveryDayRefresh leaves the
            // freshly rewritten array untouched.
            if (PlayerPrefs.GetInt("OnDayAccomplishLevel") != 0)
            {
                SaveEveryTaskAccomplishProgress();
            }
        }
    }
    /// <summary>
    /// 当天幸运儿抽奖的数量
    /// </summary>
    public int OnDayLuckyNum
    {
        get
        {
            if (!PlayerPrefs.HasKey("OnDayLuckyNum"))
            {
                PlayerPrefs.SetInt("OnDayLuckyNum", 0);
            }
            //每天更新的
            return PlayerPrefs.GetInt("OnDayLuckyNum");
        }
        set
        {
            PlayerPrefs.SetInt("OnDayLuckyNum", value);
            // Every write recomputes all daily tasks; the sign-in, video and button counters below
            // behave the same.
            SaveEveryTaskAccomplishProgress();
        }
    }
    /// <summary>
    /// 当天看广告的数量
    /// </summary>
    public int OnDayLookVideNum
    {
        get
        {
            if (!PlayerPrefs.HasKey("OnDayLookVideNum"))
            {
                PlayerPrefs.SetInt("OnDayLookVideNum", 0);
            }
            //每天更新的
            return PlayerPrefs.GetInt("OnDayLookVideNum");
        }
        set
        {
            PlayerPrefs.SetInt("OnDayLookVideNum", value);
            //修改任务完成程度
            SaveEveryTaskAccomplishProgress();
        }
    }
    /// <summary>
    /// 每日签到
    /// </summary>
    public int OnDayWeatherSingin
    {
        get
        {
            if (!PlayerPrefs.HasKey("OnDayWeatherSingin"))
            {
                PlayerPrefs.SetInt("OnDayWeatherSingin", 0);
            }
            return PlayerPrefs.GetInt("OnDayWeatherSingin");
        }
        set
        {
            if (!PlayerPrefs.HasKey("OnDayWeatherSingin"))
            {
                PlayerPrefs.SetInt("OnDayWeatherSingin", 0);
            }
            PlayerPrefs.SetInt("OnDayWeatherSingin", value);
            //修改任务完成程度
            SaveEveryTaskAccomplishProgress();
        }
    }

    /// <summary>
    /// 第八个任务 看广告
    /// </summary>
    public int OnDayButtonLookVideo
    {
        get
        {
            if (!PlayerPrefs.HasKey("OnDayButtonLookVideo"))
            {
                PlayerPrefs.SetInt("OnDayButtonLookVideo", 0);
            }
            //每天更新的
            return PlayerPrefs.GetInt("OnDayButtonLookVideo");
        }
        set
        {
            PlayerPrefs.SetInt("OnDayButtonLookVideo", value);
            SaveEveryTaskAccomplishProgress();
        }
    }

    /// <summary>
    /// 已经完成可被领取奖励的就为1 没有领取时 没有显示加载加载之前的版本 显示提示文字
    /// </summary>
    public int HaveNewTaskAccomplish
    {
        get
        {
            if (!PlayerPrefs.HasKey("HaveNewTaskAccomplish"))
            {
                // Count of claimable daily tasks, seeded with 1. Every write invokes the badge
                // refresh if a handler is set, so the increments in
                // SaveEveryTaskAccomplishProgress fire it once per counted task.
                PlayerPrefs.SetInt("HaveNewTaskAccomplish", 1);
            }
            return PlayerPrefs.GetInt("HaveNewTaskAccomplish");
        }
        set
        {
            PlayerPrefs.SetInt("HaveNewTaskAccomplish", value);
            NewAccomplisTaskScript.RefreshTaskNumberRed?.Invoke();
        }
    }

    public int HaveNewLineTaskAccomplish
    {
        // Count of main-line tasks marked reached by LineTaskProgress; writing it triggers no
        // refresh.
        get
        {
            if (!PlayerPrefs.HasKey("HaveNewLineTaskAccomplish"))
            {
                PlayerPrefs.SetInt("HaveNewLineTaskAccomplish", 0);
            }
            return PlayerPrefs.GetInt("HaveNewLineTaskAccomplish");
        }
        set
        {
            if (!PlayerPrefs.HasKey("HaveNewLineTaskAccomplish"))
            {
                PlayerPrefs.SetInt("HaveNewLineTaskAccomplish", 0);
            }
            PlayerPrefs.SetInt("HaveNewLineTaskAccomplish", value);
        }
    }
    /// <summary>
    /// 存储进度赋值
    /// </summary>
    public void SaveEveryTaskAccomplishProgress()
    {
        //获取数据流
        SaveJsonScripts litJson = MyToolsScript.Instance.JsonController.ReadLitJson();
        // Changes are made to the loaded copy and also saved by task id, one save call for each
        // task that is updated.
        EveryDayTaskClass[] tasksState = litJson.evelyDayArr;
        //遍历每条数据
        HaveNewTaskAccomplish = 0;
        // The count restarts at 0 before the loop and gains one for each task whose progress is
        // capped at 1 or whose type is allEnd.
        for (int i = 0; i < tasksState.Length; i++)
        {
            //通关数据
            int taskType = StaticData.Ins.DailytaskDataAutoData[tasksState[i].id].tasktype;
            // The task id indexes the static daily table for its type, so every saved id must be a
            // key there; types outside these five cases are left unchanged.
            switch (taskType)
            {
                case (int)EveryDayTaskEnum.classType:
                    // Progress is the counter divided by the task's level target, capped at 1:
                    // level 5 with 2 levels done gives 0.2 × 2 ≈ 0.4; 6 of 5 gives 1.2, which is
                    // saved as 1 and counted.
                    double classProgress = (1 / (float)StaticData.Ins.DailytaskDataAutoData[tasksState[i].id].level) * OnDayAccomplishLevel;
                    // Progress of 1.25 or more is neither changed nor counted; lower values,
                    // including 1 and the 1.1 written for allEnd tasks, are recomputed on each
                    // pass.
                    if (tasksState[i].progress < 1.25f)
                    {
                        if (classProgress >= 1)
                        {
                            classProgress = 1;
                            HaveNewTaskAccomplish += 1;
                        }
                        tasksState[i].progress = classProgress;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, tasksState[i].id, TaskDataEnum.progress, classProgress);
                    }
                    break;
                // Same formula and cap as above, driven by the sign-in counter; the lucky-draw and
                // video cases below use their own counters.
                case (int)EveryDayTaskEnum.openDouble://每日签到

                    double signInProgress = (1 / (float)StaticData.Ins.DailytaskDataAutoData[tasksState[i].id].level) * OnDayWeatherSingin;
                    if (tasksState[i].progress < 1.25f)
                    {
                        if (signInProgress >= 1)
                        {
                            signInProgress = 1;
                            HaveNewTaskAccomplish += 1;
                        }
                        tasksState[i].progress = signInProgress;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, tasksState[i].id, TaskDataEnum.progress, signInProgress);
                    }
                    break;
                case (int)EveryDayTaskEnum.equipProgress:
                    double luckyProgress = (1 / (float)StaticData.Ins.DailytaskDataAutoData[tasksState[i].id].level) * OnDayLuckyNum;
                    if (tasksState[i].progress < 1.25f)
                    {
                        if (luckyProgress >= 1)
                        {
                            luckyProgress = 1;
                            HaveNewTaskAccomplish += 1;
                        }
                        tasksState[i].progress = luckyProgress;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, tasksState[i].id, TaskDataEnum.progress, luckyProgress);
                    }
                    break;
                case (int)EveryDayTaskEnum.andEnd:
                    double videoProgress = (1 / (float)StaticData.Ins.DailytaskDataAutoData[tasksState[i].id].level) * OnDayLookVideNum;
                    if (tasksState[i].progress < 1.25f)
                    {
                        if (videoProgress >= 1)
                        {
                            videoProgress = 1;
                            HaveNewTaskAccomplish += 1;
                        }
                        tasksState[i].progress = videoProgress;
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, tasksState[i].id, TaskDataEnum.progress, videoProgress);
                    }
                    break;
                case (int)EveryDayTaskEnum.allEnd:
                    // This type is saved as 1.1 and counted as claimable until it is claimed.
                    if (tasksState[i].progress < 1.25f)
                    {
                        MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, tasksState[i].id, TaskDataEnum.progress, 1.1f);
                        HaveNewTaskAccomplish += 1;
                    }
                    break;
            }
        }


        // The task list is rebuilt only while the task page is open, and the child path must exist
        // in that page.
        if (GameObject.Find("TaskPageCanvas(Clone)") != null)
        {
            GameObject taksHomePage = GameObject.Find("TaskPageCanvas(Clone)/TaskHomePage/TaskBGImage/ButBGImage");

            taksHomePage.GetComponent<LineOrEveryDayScript>().CreatTaskList();
        }
    }
    /// <summary>
    /// 统计已达成的主线任务
    /// </summary>
    public void LineTaskProgress()
    {
        //获取数据流
        SaveJsonScripts litJson = MyToolsScript.Instance.JsonController.ReadLitJson();
        // Static keys run 1..Count while the saved array is indexed i - 1, so the table's keys
        // must start at 1 with no gaps. With LevelNum 5, tasks whose level is 4 or lower are set
        // to 1 unless their progress equals 1.3f.
        LineTaskClass[] lineProgress = litJson.lineArr;
        // Recounted from 0 on each call, including tasks that were already at 1, so it counts
        // every reached task not at 1.3f.
        HaveNewLineTaskAccomplish = 0;
        for (int i = 1; i < StaticData.Ins.LinetaskdateDataAutoDate.Count + 1; i++)
        {
            //查看是否已经完成
            if (LevelNum - 1 >= StaticData.Ins.LinetaskdateDataAutoDate[i].level && lineProgress[i - 1].progress != 1.3f)
            {
                lineProgress[i - 1].progress = 1;
                MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.lineArr, lineProgress[i - 1].id, TaskDataEnum.progress, 1);
                HaveNewLineTaskAccomplish += 1;
            }
        }
    }
    #endregion
    #region 领取成就礼包按钮是否可点
    /// <summary>
    /// 第一个100
    /// </summary>
    public int ThreeAwardGetBut
    {
        get
        {
            if (!PlayerPrefs.HasKey("ThreeAwardGetBut"))
            {
                // Default 10; EveryDayRefresh writes this same value back each day.
                PlayerPrefs.SetInt("ThreeAwardGetBut", 10);
            }
            return PlayerPrefs.GetInt("ThreeAwardGetBut");
        }
        set
        {
            PlayerPrefs.SetInt("ThreeAwardGetBut", value);
        }
    }
    /// <summary>
    /// 第二个50
    /// </summary>
    public int SiexAwardGetBut
    {
        get
        {
            // Stored under the key FiveAwardGetBut, default 5.
            if (!PlayerPrefs.HasKey("FiveAwardGetBut"))
            {
                PlayerPrefs.SetInt("FiveAwardGetBut", 5);
            }
            return PlayerPrefs.GetInt("FiveAwardGetBut");
        }
        set
        {
            PlayerPrefs.SetInt("FiveAwardGetBut", value);
        }
    }
    /// <summary>
    /// 第三个30
    /// </summary>
    public int EnghtAwardGetBut
    {
        get
        {
            // Stored under the key FourAwardGetBut, default 3.
            if (!PlayerPrefs.HasKey("FourAwardGetBut"))
            {
                PlayerPrefs.SetInt("FourAwardGetBut", 3);
            }
            return PlayerPrefs.GetInt("FourAwardGetBut");
        }
        set
        {
            PlayerPrefs.SetInt("FourAwardGetBut", value);
        }
    }
    /// <summary>
    /// 第四个10
    /// </summary>
    public int TenAwardGetBut
    {
        get
        {
            if (!PlayerPrefs.HasKey("TenAwardGetBut"))
            {
                // Default 1, matching the daily reset value.
                PlayerPrefs.SetInt("TenAwardGetBut", 1);
            }
            return PlayerPrefs.GetInt("TenAwardGetBut");
        }
        set
        {
            PlayerPrefs.SetInt("TenAwardGetBut", value);
        }
    }
    #endregion

    public void LoadGameScenePlay()
    {
        // Loading by name in single mode unloads the current scene; this controller survives
        // because of DontDestroyOnLoad.
        SceneManager.LoadScene("GameScene");
    }
}
