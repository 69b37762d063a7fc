/*
 * Stores the sign-in streak and the last sign-in time in PlayerPrefs. It decides whether a new day
 * has begun since the last sign-in by comparing the date fields of two time strings written in the
 * form RecordTime uses.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;


public class SingManagerScript : WEBTimeManagerScript
{
    #region  记录签到 存sing 上次签到日期
    public static int SingInNumber
    {
        get
        {
            // A missing key reads as 0 without writing the key.
            if (!PlayerPrefs.HasKey("SingInNumber"))
            {
                return 0;
            }
            return PlayerPrefs.GetInt("SingInNumber");
        }
        set
        {
            PlayerPrefs.SetInt("SingInNumber", value);
        }
    }
    public static string LastSingInTime//上次签到日期
    {
        get
        {
            if (!PlayerPrefs.HasKey("LastSingInTime"))
            {
                Debug.Log("当前时间未初始化");
                return null;
            }
            return PlayerPrefs.GetString("LastSingInTime");
        }
        set
        {
            PlayerPrefs.SetString("LastSingInTime", value);
        }
    }

    public static bool WeatherSinginDay()//判断相差几天 判断是否可以签到的方法
    {
        int[] time1 = GetTimeSqite(CurrentTime);
        // Both CurrentTime and LastSingInTime must be set, because GetTimeSqite cannot split a
        // null string.
        int[] time2 = GetTimeSqite(LastSingInTime);
        // Of the six parts, only the first three are compared: year, month and day. The first part
        // where CurrentTime is larger returns true, and equal dates return false.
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
        // Splits on a space, slash or colon into six numeric parts. int.Parse throws on any part
        // that is not a number.
        string[] arry = Regex.Split(_str, strRegex1);
        int[] intArry = new int[arry.Length];
        for (int i = 0; i < arry.Length; i++)
        {
            intArry[i] = int.Parse(arry[i]);
        }
        return intArry;
    }
    #endregion
}
