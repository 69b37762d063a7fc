using UnityEngine;
using UnityEngine.UI;

public class GetMoneyDownTimeScript : MonoBehaviour
{
     public Text showDownText;
     public GameObject textBG;
     public Button LookVideo;
     public static System.Action DownTime_Action;
     private int maxMintue = 2;
   

    void Start()
    {
        LookVideo = transform.GetComponent<Button>();
        if (PlayerPrefs.HasKey("GetMoneyDownTimes") && WeatherSetSingin() < (maxMintue * 60))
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
            int a = WeatherSetSingin();
            if (a < (maxMintue * 60))
            {
                textBG.SetActive(true);
                
                int fenz = (1 - ((a / 60)));
                int miaoz = (59 - (a % 60));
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
                PlayerPrefs.DeleteKey("GetMoneyDownTimes");
                LookVideo.enabled = true;
                textBG.SetActive(false);
            }
        }
    }

    int WeatherSetSingin()
    {
        string currTime = WEBTimeManagerScript.CurrentTime;
        string pptime = PlayerPrefs.GetString("GetMoneyDownTimes");

        int[] cur = GetTimeSqite(currTime);
        int[] pp = GetTimeSqite(pptime);
        // Calendar difference, so a month that ends on day 28, 29 or 31 counts its real days.
        int totalSecond = (int)(new System.DateTime(cur[0], cur[1], cur[2], cur[3], cur[4], cur[5]) - new System.DateTime(pp[0], pp[1], pp[2], pp[3], pp[4], pp[5])).TotalSeconds;
        return totalSecond;
    }

    /// <summary>
    /// 格式化时间(取得年月日时分秒)
    /// </summary>
    /// <param name="_str">时间字符串</param>
    /// <returns>时间数组</returns>
    public int[] GetTimeSqite(string _str)
    {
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
