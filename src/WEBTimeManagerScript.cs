/*
 * Polls a web page about once a second and reads the current time from the DATE response header.
 * It stores that time in PlayerPrefs as CurrentTime in a fixed "yyyy/M/d HH:mm:ss" form. Each
 * reading checks whether the date has moved past the stored last-online time; on a new day it
 * resets many daily counters held by other classes. It then updates today's online seconds: the
 * seconds since this session's first reading plus the amount already stored when the session
 * began. SingManagerScript inherits this class and reads CurrentTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;


public class WEBTimeManagerScript : MonoBehaviour
{
    string timeServerUrl = "https://www.baidu.com";
    /// <summary>
    /// Holds the time string of this session's first reading, moved to the current time when a new
    /// day begins.
    /// </summary>
    public string startTimer_BeiJing;
    /// <summary>
    /// Zero until the first reading of the session, so the start mark is set only once.
    /// </summary>
    int count = 0;//记录启动的时间只记录一次
    int tempCount;
    /// <summary>
    /// Online seconds already stored when this session began, set back to 0 on a new day.
    /// </summary>
    int LastUpLineTimerOnLine;


    #region 记录当前网络时间 存 currentTime
    /// <summary>
    /// Stays null until the first successful reading has been stored.
    /// </summary>
    public static string CurrentTime//当前时间
    {
        get
        {
            if (!PlayerPrefs.HasKey("CurrentTime"))
            {
                return null;
            }
            return PlayerPrefs.GetString("CurrentTime");
        }
        set
        {
            PlayerPrefs.SetString("CurrentTime", value);
        }
    }//是否为新的一天判断上一次保存的时间
    //存 ListOnLineTime 上次在线时间
    public static string LastOnLineTime//上一次登录的时间
    {
        get
        {
            // The PlayerPrefs key is "ListOnLineTime", not the property name, so renaming the key
            // would lose stored values.
            if (!PlayerPrefs.HasKey("ListOnLineTime"))
            {
                Debug.Log("上次在线的时间是空的");
                return null;
            }
            return PlayerPrefs.GetString("ListOnLineTime");
        }
        set
        {
            PlayerPrefs.SetString("ListOnLineTime", value);
        }
    }
    //存CurrentOnLineTime //当前在线任务的时间 
    public static int CurrentOnLineTime//当前在线时间 存CurrentOnLineTime
    {
        get
        {
            if (!PlayerPrefs.HasKey("CurrentOnLineTime"))
            {
                // A missing key is written as 0 on its first read.
                PlayerPrefs.SetInt("CurrentOnLineTime", 0);
            }
            return PlayerPrefs.GetInt("CurrentOnLineTime");
        }
        set
        {
            PlayerPrefs.SetInt("CurrentOnLineTime", value);
        }
    }
    #endregion


    // Use this for initialization
    #region 座位计时器的方法
    private void Awake()
    {
        LastUpLineTimerOnLine = CurrentOnLineTime;//获取上线的一个在线时间
        count = 0;
    }

    // Use this for initialization
    void Start()//开始获取从服务器获取当前网络时间
    {
        Application.targetFrameRate = 60;
        // Start reads the stored online time again, so its value is the one SaveOnLineTime adds
        // to.
        LastUpLineTimerOnLine = CurrentOnLineTime;//获取上线的一个在线时间
        getServerTime();
    }

    #region 获取后台的服务器的时间
    /// <summary>
    /// 获取服务器时间戳
    /// </summary>
    public void getServerTime()
    {
        StartCoroutine(IServerTime(timeServerUrl));
    }

    IEnumerator IServerTime(string url)
    {

        // A failed request stores nothing, and polling retries after one second. A response
        // without a DATE header ends the coroutine, and no further polling happens.
        while (true)
        {
            WWW www = new WWW(url);
            yield return www;
            if (www.isDone && String.IsNullOrEmpty(www.error))
            {
                //获取DATE头;URL不同，头名称可能不同
                Dictionary<string, string> responseHeaders = www.responseHeaders;
                string dateKey = "DATE";
                string dateValue = null;
                if (responseHeaders != null && responseHeaders.ContainsKey(dateKey))
                    responseHeaders.TryGetValue(dateKey, out dateValue);
                if (dateValue == null)
                {
                    Debug.Log("DATE is null");
                    yield break;
                }
                RecordTime(dateValue);
            }
            // Each request is disposed before the one-second wait.
            www.Dispose();
            yield return new WaitForSeconds(1); //等 1 秒。
        }
    }
    public DateTime GMT2Local(string gmt)//时间转换 讲时间转换到当前时间
    {
        DateTime value = DateTime.MinValue;
        try
        {
            string pattern = "";
            // Headers with a numeric offset drop "GMT" and use the zzz pattern. A plain GMT header
            // is parsed as UTC, and either result is shifted to local time.
            if (gmt.IndexOf("+0") != -1)
            {
                gmt = gmt.Replace("GMT", "");
                pattern = "ddd, dd MMM yyyy HH':'mm':'ss zzz";
            }
            if (gmt.ToUpper().IndexOf("GMT") != -1)
            {
                pattern = "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'";
            }
            if (pattern != "")
            {
                value = DateTime.ParseExact(gmt, pattern, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                value = value.ToLocalTime();
            }
            else
            {
                value = Convert.ToDateTime(gmt);
            }

        }
        catch
        { }
        return value;
    }

    /// <summary>
    /// 登陆时间剪切
    /// </summary>
    /// <param name="_value"></param>
    public void RecordTime(string _value)
    {
        // The stored string has one form in every device culture (as zh-CN writes it, e.g.
        // "2026/12/14 05:36:15"), so every later GetTimeSqite call can split it.
        CurrentTime = GMT2Local(_value).ToString("yyyy/M/d HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);//获取当前网络时间存储
        // Only the first reading of a session sets the session start mark.
        if (count == 0)
        {
            startTimer_BeiJing = CurrentTime;
            count = 1;
        }
        // On the very first run no last-online time exists. It is set to now, so no daily reset
        // happens on that run.
        if (LastOnLineTime != null && CurrentTime != null)
        {
            IsTwoDay();
        }
        else if (LastOnLineTime == null)
        {
            LastOnLineTime = CurrentTime;
        }

        if (CurrentTime != null)
        {
            SaveOnLineTime();
        }
    }

    public void IsTwoDay()
    {
        // On a new date, today's online seconds and the carried-over amount go to 0. The session
        // start moves to now, so SaveOnLineTime counts from here, and the daily counters of other
        // classes are reset.
        if (WeatherSetSinginDay())//到了第二天
        {
            CurrentOnLineTime = 0;
            LastUpLineTimerOnLine = 0;
            startTimer_BeiJing = CurrentTime;
            OnLineTimeManagerScript.OnLineGetAwardCount = 0;
            LuckyTruntableControllerScript.LuckyDrowNumber = 10;
            GameControllerScript.ThisTotalVideoNumber = 30;
            GetMoneyMessagerScript.WeatherGetMoney_Today = 0;
            SinginTanhaoShwo.weatherSings = 0;
            GameControllerScript.Instance.Today_GetHBNum = 0;
            Loading_TaskPage_Script.Task_Today_LoadingAppNum = 5;
            PlayGameUIScript.Level_TodayMaxNum = 60;
            GameControllerScript.Instance.EveryDayRefresh();
            OnLineRedPackageScript.getAwardCountOnLine = 1;
            PlayerPrefs.SetInt("count_ssdsd", 0);
            GoWorkPanle.GoToWorkNumber = 5;
            // Writing the last-online time last makes the reset happen once per day. Later
            // readings on the same date compare equal and return false.
            LastOnLineTime = CurrentTime;
        }
    }

    public bool WeatherSetSinginDay()//判断相差几天
    {
        int[] time1 = GetTimeSqite(CurrentTime);
        int[] time2 = GetTimeSqite(LastOnLineTime);

        // Only year, month and day are compared, so a time change within the same date never
        // triggers a reset.
        for (int i = 0; i < time1.Length - 3; i++)
        {
            if (time1[i] > time2[i])
            {
                return true;
            }
        }
        return false;
    }

    static int[] GetTimeSqite(string _str)
    {
        string strRegex1 = @"[ ]|[/]|[:]";
        // Expects the six numeric parts written by RecordTime. int.Parse throws if a part is not a
        // number.
        string[] arry = Regex.Split(_str, strRegex1);
        int[] intArry = new int[arry.Length];
        for (int i = 0; i < arry.Length; i++)
        {
            intArry[i] = int.Parse(arry[i]);
        }
        return intArry;
    }

    #endregion



    /// <summary>
    /// 存储 上线的时间
    /// </summary>
    void SaveOnLineTime()
    {
        int[] result = GetTimeSqite(CurrentTime);
        int[] startTimerC = GetTimeSqite(startTimer_BeiJing);
        // Seconds since midnight, so 10:05:09 gives (10*60+5)*60+9 = 36309. IsTwoDay moves the
        // session start to the new day, so both times fall on the same day.
        int currentSeconds = CountSec(result[3], result[4], result[5]);
        int startSeconds = CountSec(startTimerC[3], startTimerC[4], startTimerC[5]);
        // If the session started at 10:00:00 with 120 seconds already stored, a reading at
        // 10:05:09 stores 36309 - 36000 + 120 = 429.
        CurrentOnLineTime = currentSeconds - startSeconds + LastUpLineTimerOnLine;//存储当前上线的时间
    }

    /// <summary>
    /// 获取时间的总数量
    /// </summary>
    /// <param name="hour"></param>
    /// <param name="minute"></param>
    /// <param name="sec"></param>
    /// <returns></returns>
    int CountSec(int hour, int minute, int sec)
    {
        return (hour * 60 + minute) * 60 + sec;
    }
    #endregion
}
