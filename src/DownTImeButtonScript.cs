/*
 * Shows a two-minute cooldown on a task's buttons, starting from a time stored under the
 * PlayerPrefs key ButtonTimerTask. Start finds the label and its background, then starts a
 * coroutine that checks once per frame. The coroutine compares the web clock with the stored time
 * only while the key exists and the task found through TaskIDScript three parents up has type
 * allEnd. During the countdown it disables every Button under the parent. At the end it re-enables
 * them and deletes the key, which stops further checks until a new time is stored.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class DownTImeButtonScript : MonoBehaviour
{
    Text showDownText = null;
    GameObject textBG = null;
    /// <summary>
    /// Cooldown length in minutes. The display at the minute calculation only fits a value of 2,
    /// because that minute digit counts down from a fixed 1.
    /// </summary>
    int maxMintue = 2;
    void Start()
    {
        showDownText = transform.Find("DownTimeBGImage/Text").GetComponent<Text>();
        textBG = transform.Find("DownTimeBGImage").gameObject;
        // The coroutine is started by its name, so the method name must keep matching this string.
        StartCoroutine("DownTimeShowButton");
    }
    IEnumerator DownTimeShowButton()
    {
        while (true)
        {
            if (PlayerPrefs.HasKey("ButtonTimerTask")&& StaticData.Ins.DailytaskDataAutoData[transform.parent.parent.parent.GetComponent<TaskIDScript>().ID].tasktype == (int)EveryDayTaskEnum.allEnd)
            {
                int _nowTime = ElapsedSeconds();

                if (_nowTime < maxMintue * 60)
                {
                    textBG.SetActive(true);
                    // Counts down from 01 : 59. For example, an elapsed time of 75 gives minute 1
                    // - 1 = 0 and second 59 - 15 = 44, shown as 00 : 44.
                    int _timeMinute = 1 - _nowTime / 60;
                    int _timeSecond = 59 - _nowTime % 60;
                    // Only the seconds get a leading zero here, because during the countdown the
                    // minute is a single digit after a fixed 0.
                    if (_timeSecond >= 10)
                    {
                        showDownText.text = "0" + _timeMinute.ToString() + " : " + _timeSecond.ToString();
                    }
                    else
                    {
                        showDownText.text ="0" + _timeMinute.ToString() + " : 0" + _timeSecond.ToString();
                    }
                    MyToolsScript.Instance.UISetEnable(typeof(Button), false, this.transform.parent);
                }
                // Buttons come back once elapsed reaches 119, even when a poll skips that second.
                if (_nowTime >= maxMintue * 60 - 1)
                {
                    // At an elapsed time of 119 both branches run in the same frame, and this
                    // enable comes after the disable above, so the buttons end up enabled.
                    MyToolsScript.Instance.UISetEnable(typeof(Button), true, this.transform.parent);
                    // Deleting the key makes the HasKey test fail, so the coroutine idles until a
                    // new start time is saved.
                    PlayerPrefs.DeleteKey("ButtonTimerTask");
                    textBG.SetActive(false);
                }
            }
            yield return null;
        }
    }
    /// <summary>
    /// 计算两个时间相差的秒数
    /// </summary>
    /// <returns>秒数</returns>
    private int ElapsedSeconds()
    {
        string _nowtimer = WEBTimeManagerScript.CurrentTime;
        string _localtimer = PlayerPrefs.GetString("ButtonTimerTask");
        // Both strings must split into at least six numbers, in year, month, day, hour, minute,
        // second order, or building the DateTime values below fails.
        int[] _int_to_today = GetTimeSqite(_nowtimer);
        int[] _int_to_date = GetTimeSqite(_localtimer);

        // Calendar difference, so a month that ends on day 28, 29 or 31 counts its real days.
        return (int)(new System.DateTime(_int_to_today[0], _int_to_today[1], _int_to_today[2], _int_to_today[3], _int_to_today[4], _int_to_today[5]) - new System.DateTime(_int_to_date[0], _int_to_date[1], _int_to_date[2], _int_to_date[3], _int_to_date[4], _int_to_date[5])).TotalSeconds;
    }

    public int[] GetTimeSqite(string _str)
    {
        // Splits on slash, space and colon, so a stamp of the form Y/M/D h:m:s yields six parts.
        // Repeated separators leave empty parts, which int.Parse rejects with an exception.
        string pattern = @"[/]|[ ]|[:]";
        string[] parts = Regex.Split(_str, pattern);



        int[] numbers = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            numbers[i] = int.Parse(parts[i]);
        }



        return numbers;
    }
}
