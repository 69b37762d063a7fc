/*
 * Runs a minutes-and-seconds countdown label whose start time and length are set from outside
 * through StartDownTimer and MaxMintue. Each frame it measures the seconds between the web clock
 * and the start time. While time remains, it shows the label, formats it as MM:SS and disables
 * every Button under the parent. Once time is up, it re-enables those buttons, hides its own
 * GameObject and calls actionTime.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class DownTimerTextScript : MonoBehaviour
{

    public Text showDownText = null;
    public GameObject textBG = null;
    /// <summary>
    /// Defaults to zero, so unless a length is assigned first, a non-negative elapsed time sends
    /// the first Update straight into the expiry branch.
    /// </summary>
    int maxMintue = 0;
    /// <summary>
    /// Called without a null check when the countdown ends, so it must be assigned before then.
    /// </summary>
    public System.Action actionTime = null;
    string startDownTimer = null;
    public int MaxMintue { get => maxMintue; set => maxMintue = value; }
    public string StartDownTimer { get => startDownTimer; set => startDownTimer = value; }

    /// <summary>
    /// Start overwrites both public fields: the label comes from the child named Text, and the
    /// background becomes this component's own GameObject.
    /// </summary>
    void Start()
    {
        showDownText = transform.Find("Text").GetComponent<Text>();
        textBG = transform.gameObject;
    }
    void Update()
    {
        // Runs every frame. StartDownTimer must already hold a parseable time, because a null
        // string cannot be split.
        int _nowTime = ElapsedSeconds();
        if (_nowTime < MaxMintue *60)
        {
            Debug.Log(MaxMintue * 60);
            textBG.SetActive(true);
            // The minutes start at MaxMintue - 1; for 60, elapsed 125 gives 57:54.
            int _timeMinute = MaxMintue - 1 - _nowTime / 60;
            int _timeSecond = 59 - _nowTime % 60;
            // Minutes and seconds each get a leading zero when below 10. The four branches cover
            // each combination of padded and unpadded values.
            if (_timeSecond >= 10)
            {
                if (_timeMinute >= 10)
                {
                    showDownText.text = _timeMinute.ToString() + ":" + _timeSecond.ToString();
                }
                else
                {
                    showDownText.text = "0"+_timeMinute.ToString() + ":" + _timeSecond.ToString();
                }
               
            }
            else
            {
                if (_timeMinute < 10)
                {
                    showDownText.text ="0"+ _timeMinute.ToString() + ":0" + _timeSecond.ToString();
                }
                else
                {
                    showDownText.text = _timeMinute.ToString() + ":0" + _timeSecond.ToString();
                }
            }
            // Reads the field directly, so only a 60-minute countdown gets the fixed suffix
            // appended after the time.
            if (maxMintue ==60)
            {
                showDownText.text += "后领取奖励";
            }
            
            // This disable repeats every frame of the countdown, so any button enabled elsewhere
            // is switched off again on the next frame.
            MyToolsScript.Instance.UISetEnable(typeof(Button), false, transform.parent);
        }
        else
        {
            MyToolsScript.Instance.UISetEnable(typeof(Button), true, transform.parent);
            // textBG is this GameObject, so deactivating it stops further Update calls. actionTime
            // still runs in this frame, and the expiry branch does not repeat until the object is
            // re-enabled.
            textBG.SetActive(false);
            actionTime();
        }
    }
    /// <summary>
    /// 计算两个时间相差的秒数
    /// </summary>
    /// <returns>秒数</returns>
    private int ElapsedSeconds()
    {
        string _nowtimer = WEBTimeManagerScript.CurrentTime;
        string _localtimer = startDownTimer;
        int[] _int_to_today = GetTimeSqiteNow(_nowtimer);
        int[] _int_to_date = GetTimeSqiteNow(_localtimer);

        // Calendar difference, so a month that ends on day 28, 29 or 31 counts its real days.
        return (int)(new System.DateTime(_int_to_today[0], _int_to_today[1], _int_to_today[2], _int_to_today[3], _int_to_today[4], _int_to_today[5]) - new System.DateTime(_int_to_date[0], _int_to_date[1], _int_to_date[2], _int_to_date[3], _int_to_date[4], _int_to_date[5])).TotalSeconds;
    }

    /// <summary>
    /// Uses the same split as the button script: slash, space and colon separators, with every part
    /// parsed as an int, so any non-numeric or empty part throws.
    /// </summary>
    public int[] GetTimeSqiteNow(string _str)
    {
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
