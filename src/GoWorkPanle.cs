/*
 * Runs the part-time work panel as a two-state button saved in PlayerPrefs. In state 0 a press
 * starts a shift. In state 1 a shift has been started, and the next press collects a red-packet
 * award through a rewarded video. Starting a shift saves the current web time as the start stamp,
 * spends one remaining work use and spawns a countdown child that reads that stamp. The
 * countdown's callback redraws the button sprite from the saved state. Starting also sets
 * ShowTanHaoO's flag to 0, which hides the work exclamation mark.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打工
/// </summary>
public class GoWorkPanle : MonoBehaviour
{
    public Sprite buttonGoWork;


    /// <summary>
    /// Remaining work uses, seeded to 5 on the first read; the setter drops negative values.
    /// </summary>
    static public int GoToWorkNumber
    {
        get
        {
            if (!PlayerPrefs.HasKey("GoToWorkNumber")) PlayerPrefs.SetInt("GoToWorkNumber", 5);

            return PlayerPrefs.GetInt("GoToWorkNumber");
        }
        set {
            if (value >= 0)
            {
                PlayerPrefs.SetInt("GoToWorkNumber", value);
            }
        }
    }

    public Sprite[] button_Sprite_Arr;

    public Transform goWork_Buttom;

    public Button close_Button;
    /// <summary>
    /// Start time of the current shift as a web-time string, seeded empty; ShowTanHaoO parses it to
    /// measure elapsed seconds.
    /// </summary>
    static public string StarGoWorkTimer
    {
        get
        {
            if (!PlayerPrefs.HasKey("StarGoWorkTimer")) PlayerPrefs.SetString("StarGoWorkTimer", "");

            return PlayerPrefs.GetString("StarGoWorkTimer");
        }
        set
        {
            PlayerPrefs.SetString("StarGoWorkTimer", value);
        }
    }

    const int _redAward = 150;

    /// <summary>
    /// Button state, used directly as an index into button_Sprite_Arr, so that array needs entries
    /// for both 0 and 1.
    /// </summary>
    public int ThisCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("Count125")) PlayerPrefs.SetInt("Count125", 0);

            return PlayerPrefs.GetInt("Count125");
        }
        set
        {        
                PlayerPrefs.SetInt("Count125", value);
        }
    }

    private void Start()
    {
        goWork_Buttom.GetComponent<Button>().onClick.AddListener(GoWorkOrGetAward);
        // Restores the button look; if a shift was running when the panel last closed, the
        // countdown is rebuilt from the saved start stamp.
        goWork_Buttom.transform.GetComponent<Image>().sprite = button_Sprite_Arr[ThisCount];
        if (ThisCount == 1)
        {
            CreatDownTime();
        }
        // Closing destroys the parent object rather than this one, so the panel is expected to sit
        // under its own root.
        close_Button.onClick.AddListener(() => { Destroy(transform.parent.gameObject); });
    }



    /// <summary>
    /// 打工和获得翻倍
    /// </summary>
    public void GoWorkOrGetAward()
    {
        // The remaining-work check is for starting a shift; the daily-ad check runs before either
        // branch, so collecting also needs an ad left today.
        if (ThisCount == 0 && GoToWorkNumber <= 0)
        {
            GameControllerScript.ToolMessage_Action("今日打工次数已经用完!");return;
        }
        if(GameControllerScript.ThisTotalVideoNumber<=0)
        {
            GameControllerScript.ToolMessage_Action("今日广告次数以用完！"); return;
        }
        if (ThisCount == 0)
        {
            Debug.Log(WEBTimeManagerScript.CurrentTime);

            // The stamp must be saved before CreatDownTime, which copies it into the new
            // countdown.
            StarGoWorkTimer = WEBTimeManagerScript.CurrentTime;
            ThisCount = 1;
            GoToWorkNumber--;
            CreatDownTime();
            ShowTanHaoO.WeatherOpenDownTimerShowTanHao = 0;
         
        }
        else
        {
            //视频广告
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.GoWorkGetRedLookVide;
            AdvertisingGetAwardScript.adv_RedPackageNumber = _redAward;
            AdvertisingGetAwardScript.AdvPlayVideo();

            // The award value and the ad kind are set before the video is requested; the state
            // then drops back to 0 so the next press starts a new shift.
            ThisCount = 0;
            goWork_Buttom.transform.GetComponent<Image>().sprite = button_Sprite_Arr[ThisCount];
        }
    }

    /// <summary>
    /// Handed to DownTimerTextScript as MaxMintue; ShowTanHaoO uses its own fixed 3600-second
    /// window for the same shift.
    /// </summary>
    int maxTimer = 60;
    /*打工倒计时*/
    public void CreatDownTime()
    {
        var downTimeText_Obj = Instantiate(Resources.Load<GameObject>("UI/DownTime/DownTimeTextImage"), goWork_Buttom);
        Image images = downTimeText_Obj.GetComponent<Image>();
        images.color = Color.white;
        images.sprite = buttonGoWork;
        var downTime_obj = downTimeText_Obj.GetComponent<DownTimerTextScript>();
        downTime_obj.MaxMintue = maxTimer;
        downTime_obj.StartDownTimer = StarGoWorkTimer;
        // When the countdown fires, the sprite is redrawn from the state, which is still 1, so the
        // button now offers collection.
        downTime_obj.actionTime = () =>
        {
            goWork_Buttom.transform.GetComponent<Image>().sprite = button_Sprite_Arr[ThisCount];
        };
    }
}
