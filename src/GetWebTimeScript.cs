/*
 * Requests a web page once at start and reads the DATE response header to learn the current time.
 * It converts that time to local time and keeps it in timer_BeiJing. GMT2Local turns an HTTP date
 * string into a local DateTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetWebTimeScript : MonoBehaviour
{
    string timeServerUrl = "https://www.baidu.com";
    public DateTime timer_BeiJing{ get; set; }
    void Start()
    {
        getServerTime();
    }
    public void getServerTime()
    {
        StartCoroutine(IServerTime(timeServerUrl));
    }

    IEnumerator IServerTime(string url)
    {
        
            WWW www = new WWW(url);
            // There is a single request with no retry, so a failed request leaves timer_BeiJing at
            // its default value.
            yield return www;
            if (www.isDone && String.IsNullOrEmpty(www.error))
            {
                //获取DATE头;URL不同，头名称可能不同
                Dictionary<string, string> responseHeaders = www.responseHeaders;
                string dateKey = "DATE";
                string dateValue = null;
                if (responseHeaders != null && responseHeaders.ContainsKey(dateKey))
                    responseHeaders.TryGetValue(dateKey, out dateValue);
                // Without a DATE header the coroutine ends and no time is stored.
                if (dateValue == null)
                {
                    Debug.Log("DATE is null");
                    yield break;
                }
                Debug.Log(url + " 的 北京时间：" + GMT2Local(dateValue).ToString());
                timer_BeiJing = GMT2Local(dateValue);
            }
        
    }
    public DateTime GMT2Local(string gmt)
    {
        DateTime value = DateTime.MinValue;
        try
        {
            string pattern = "";
            // A header carrying a numeric offset has "GMT" removed and is parsed with the zzz
            // offset pattern. Once "GMT" is removed, the next check no longer matches.
            if (gmt.IndexOf("+0") != -1)
            {
                gmt = gmt.Replace("GMT", "");
                pattern = "ddd, dd MMM yyyy HH':'mm':'ss zzz";
            }
            // The plain form "ddd, dd MMM yyyy HH:mm:ss GMT" is parsed with GMT as a literal, so
            // it is read as UTC.
            if (gmt.ToUpper().IndexOf("GMT") != -1)
            {
                pattern = "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'";
            }
            if (pattern != "")
            {
                // AdjustToUniversal yields a UTC value, and ToLocalTime then shifts it to the
                // device's time zone.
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
}
