/*
 * Drives the work button's exclamation mark. A coroutine reads the persisted flag every frame: it
 * hides the mark and its text while the flag is 0 and shows them otherwise. GoWorkPanle sets the
 * flag to 0 when a shift starts. Once an hour has passed since the saved start stamp, this script
 * sets the flag back to 1. Pressing the button opens the work panel prefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
/// <summary>
/// 显示每日在线打工感叹号
/// </summary>
public class ShowTanHaoO : MonoBehaviour
{

    public Button goWork_Butt;

    public Text goWork_Text;
    // Start is called before the first frame update
    void Start()
    {
        goWork_Butt.onClick.AddListener(CreatDownTime);
        StartCoroutine("ShowTanHaoGoWork");
    }

    public void CreatDownTime()
    {
        Instantiate(Resources.Load<GameObject>("UIPrefab/GoWorkCanvas"));
    }

    /// <summary>
    /// 打工标记
    /// 0，已经打工
    /// 1，不打工
    /// </summary>

    public static int WeatherOpenDownTimerShowTanHao
    {
        // Defaults to 1, so the mark shows before any shift has been started.
        get
        {
            if (!PlayerPrefs.HasKey("WeatherOpenDownTimerShowTanHao"))
                PlayerPrefs.SetInt("WeatherOpenDownTimerShowTanHao", 1);

            return PlayerPrefs.GetInt("WeatherOpenDownTimerShowTanHao");
        }
        set
        {
            PlayerPrefs.SetInt("WeatherOpenDownTimerShowTanHao", value);
        }
    }

    //工作 叹号刷新
    IEnumerator ShowTanHaoGoWork()
    {
        while (true)
        {
            if (WeatherOpenDownTimerShowTanHao == 0)
            {
                //开启一小时之内，关闭感叹号
                if (ElapsedSeconds() >= 60 * 60)
                {
                    // After 3600 seconds the flag returns to 1; this frame still hides the mark,
                    // and the next frame shows it.
                    WeatherOpenDownTimerShowTanHao = 1;
                }
                transform.GetComponent<Image>().enabled = false;
                goWork_Text.enabled = false;
            }
            else
            {
                transform.GetComponent<Image>().enabled = true;
                goWork_Text.enabled = true;
            }
            yield return null;
        }
    }

    //获取打工开始后经过的秒数
    int ElapsedSeconds()
    {
        // Only reached while the flag is 0, after GoWorkPanle has saved a start stamp; both
        // strings must give six numbers in year, month, day, hour, minute, second order.
        string currentTime = WEBTimeManagerScript.CurrentTime;

        string workStartTime = GoWorkPanle.StarGoWorkTimer;

        int[] currentParts = GetTimeSqiteNow(currentTime);
        int[] workStartParts = GetTimeSqiteNow(workStartTime);

        // Calendar difference, so a month that ends on day 28, 29 or 31 counts its real days.
        return (int)(new System.DateTime(currentParts[0], currentParts[1], currentParts[2], currentParts[3], currentParts[4], currentParts[5]) - new System.DateTime(workStartParts[0], workStartParts[1], workStartParts[2], workStartParts[3], workStartParts[4], workStartParts[5])).TotalSeconds;
    }

    //日期字符串转化
    public int[] GetTimeSqiteNow(string _str)
    {
        // Splits on slash, space or colon, so a "Y/M/D h:m:s" string yields six ints in that
        // order; a non-numeric piece makes int.Parse throw.
        string pattern = "[/]|[ ]|[:]";

        string[] parts = Regex.Split(_str, pattern);

        int[] numbers = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            numbers[i] = int.Parse(parts[i]);
        }
        return numbers;
    }
}
