/*
 * Enforces a two-minute wait between withdrawal-page videos. DownTime_Action disables the button,
 * stores the current web time under GetMoneyDownTimes in PlayerPrefs and shows the countdown
 * background. Each frame Update measures elapsed time from that stamp and writes a mm:ss countdown
 * while it is under 120 seconds. After that it deletes the key and re-enables the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoneyDownTimeScript : MonoBehaviour
{
     public Text showDownText;
     public GameObject textBG;
     public Button LookVideo;
     public static System.Action DownTime_Action;
     /// <summary>
     /// Wait length in minutes; the countdown text is built for 2, since it counts down from 1
     /// minute 59 seconds.
     /// </summary>
     private int maxMintue = 2;
   

    void Start()
    {
        LookVideo = transform.GetComponent<Button>();
        // Restores the locked state when the panel starts again and the stored stamp is less than
        // 120 seconds old.
        if (PlayerPrefs.HasKey("GetMoneyDownTimes") && ElapsedSeconds() < (maxMintue * 60))
        {
            LookVideo.enabled = false;
            textBG.SetActive(true);
        }

        DownTime_Action = () =>
        {
            LookVideo.enabled = false;
            PlayerPrefs.SetString("GetMoneyDownTimes", WEBTimeManagerScript.CurrentTime);
            textBG.SetActive(true);
        } ;
    }

    void Update()
    {
        if (PlayerPrefs.HasKey("GetMoneyDownTimes"))
        {
            int elapsedSeconds = ElapsedSeconds();
            if (elapsedSeconds < (maxMintue * 60))
            {
                textBG.SetActive(true);
                
                // At 75 elapsed seconds the minutes are 1 - 1 = 0 and the seconds are 59 - 15 =
                // 44, which gives "00:44".
                int fenz = (1 - ((elapsedSeconds / 60)));
                int miaoz = (59 - (elapsedSeconds % 60));
                // Seconds below 10 get an extra "0" so the display always shows two digits.
                if (miaoz>=10)
                {
                    showDownText.text = "0" + (fenz).ToString() + ":" + (miaoz).ToString();  
                }
                else
                {
                    showDownText.text = "0"+(fenz).ToString() + ":0" + (miaoz).ToString();
                }

                showDownText.text += " 后可再次观看视频";
            }
            else
            {
                // Once the key is deleted, Update does nothing until DownTime_Action stores a new
                // stamp.
                PlayerPrefs.DeleteKey("GetMoneyDownTimes");
                LookVideo.enabled = true;
                textBG.SetActive(false);
            }
        }
    }

    int ElapsedSeconds()
    {
        string currTime = WEBTimeManagerScript.CurrentTime;
        string lastVideoTime = PlayerPrefs.GetString("GetMoneyDownTimes");

        int[] cur = GetTimeSqite(currTime);
        int[] lastVideoParts = GetTimeSqite(lastVideoTime);
        // Calendar difference, so a month that ends on day 28, 29 or 31 counts its real days.
        return (int)(new System.DateTime(cur[0], cur[1], cur[2], cur[3], cur[4], cur[5]) - new System.DateTime(lastVideoParts[0], lastVideoParts[1], lastVideoParts[2], lastVideoParts[3], lastVideoParts[4], lastVideoParts[5])).TotalSeconds;
    }

    /// <summary>
    /// 格式化时间(取得年月日时分秒)
    /// </summary>
    /// <param name="_str">时间字符串</param>
    /// <returns>时间数组</returns>
    public int[] GetTimeSqite(string _str)
    {
        // Splits on slash, space or colon, so a year/month/day hour:minute:second string yields
        // six ints for ElapsedSeconds to read at indexes 0 to 5. A non-numeric part makes
        // int.Parse throw.
        string st = @"[/]|[ ]|[:]";
        string[] sArray = System.Text.RegularExpressions.Regex.Split(_str, st);
        int[] intArr = new int[sArray.Length];
        for (int i = 0; i < sArray.Length; i++)
        {
            intArr[i] = int.Parse(sArray[i]);
        }

        return intArr;
    }
}
