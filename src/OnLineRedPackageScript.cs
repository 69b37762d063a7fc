/*
 * Runs a repeatable online red-packet reward on a button. Until enough online time has passed
 * since the last claim, Update shows an mm:ss countdown; after that it shows the claim text and
 * enables the button. A click stores a random amount and the video kind, then plays the rewarded
 * video. It also leaves a callback that records the current online time as the new start of the
 * wait. The stored count sets both the wait and the amount range.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class OnLineRedPackageScript : MonoBehaviour
{
    private Text showDownTiem;
    public static Text showGetNum;
    private WEBTimeManagerScript _timeOnLineRedPackage;
    private Button getAward;
    public static Action Action_GetOnLineRedPackageAward;
    private int MaxNumberAward
    {
        get
        {
            if (getAwardCountOnLine <= 3)
            {
                return 160;
            }
            return 150;
        }
    }
    private int MinNumberAward
    {
        get {
            if (getAwardCountOnLine <= 3)
            {
                return 120;
            }
            return 100;
        }
    }
    public static int getAwardCountOnLine
    {
        get
        {
            if (!PlayerPrefs.HasKey("getAwardCountOnLine"))
            {
                PlayerPrefs.SetInt("getAwardCountOnLine", 1);
            }
            return PlayerPrefs.GetInt("getAwardCountOnLine");
        }
        set
        {
            // Once the stored value is 5 or more, writes are ignored: a write that brings it to 5
            // is kept, and later writes are not.
            if (PlayerPrefs.GetInt("getAwardCountOnLine") >= 5)
            {
                return;
            }
            PlayerPrefs.SetInt("getAwardCountOnLine", value);
        }
    }
    /// <summary>
    /// The first claim is open at once with a wait of 0; every later claim needs 1800 seconds of
    /// online time after the last one.
    /// </summary>
    public int currentGetAwardOnLineTime
    {
        get
        {
            if (getAwardCountOnLine == 1)
            {
                return 0;
            }
            else
            { 
            return 30*60;
            }
        }
    }
    int currentOnTiem;
    private void Start()
    {
        if (getAwardCountOnLine > 5)
        {
            return;
        }
        _timeOnLineRedPackage = GameObject.Find("GameController").GetComponent<WEBTimeManagerScript>();
        getAward = transform.GetComponent<Button>();
        getAward.onClick.AddListener(GetOnLineRedPackageAward);
        showDownTiem = transform.Find("countDownTime_text").GetComponent<Text>();
    }

    /// <summary>
    /// Update only disables the button. weatherGetAward re-enables it and rewrites the label, so
    /// the text refreshes every frame.
    /// </summary>
    private void Update()
    {
        if (!weatherGetAward())
        {
            transform.GetComponent<Button>().enabled = false;
        }
    }
    private void GetOnLineRedPackageAward()
    {
        // A count of 5 means no claims remain.
        if ((5 - getAwardCountOnLine) == 0)
        {
            GameControllerScript.ToolMessage_Action("领取次数已用尽");
            return;
        }
        // The callback is only stored here, not called; the wait restarts when it is invoked.
        Action_GetOnLineRedPackageAward = () =>
        {
            OnLineDownTimeGetAward = WEBTimeManagerScript.CurrentOnLineTime;
        };
        // The int form of Random.Range excludes its upper end, so counts up to 3 give 120 to 159
        // and later counts give 100 to 149.
        AdvertisingGetAwardScript.adv_RedPackageNumber = UnityEngine.Random.Range(MinNumberAward, MaxNumberAward);
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.RedPackageOnLineLookVide;
        AdvertisingGetAwardScript.AdvPlayVideo();

    }
    public int OnLineDownTimeGetAward
    {
        get {
            if (!PlayerPrefs.HasKey("OnLineDownTimeGetAward"))
            {
                PlayerPrefs.SetInt("OnLineDownTimeGetAward", 0);
            }
            return PlayerPrefs.GetInt("OnLineDownTimeGetAward");
        }
        set {
            PlayerPrefs.SetInt("OnLineDownTimeGetAward", value);
        }
    }
    /// <summary>
    /// 当请求网络倒计时之后可以调用这个
    /// </summary>
    /// <returns></returns>
    private bool weatherGetAward()
    {
        // Elapsed time is the online time minus the value saved at the last claim. With 2000
        // online and 500 saved, that is 1500, which is 300 short of 1800.
        currentOnTiem = WEBTimeManagerScript.CurrentOnLineTime - OnLineDownTimeGetAward;
        // The test is strict, so at exactly the wait the label still reads 00:00.
        if (currentOnTiem > currentGetAwardOnLineTime)
        {
            transform.GetComponent<Button>().enabled = true;
            showDownTiem.text = "可领取";
            return true;
        }
        else
        {
            // The remaining 300 seconds split into 5 minutes and 0 seconds, shown as "05:00" after
            // zero-padding.
            int tiem_min = (currentGetAwardOnLineTime - currentOnTiem) / 60;
            int tiem_seconds = (currentGetAwardOnLineTime - currentOnTiem) % 60;
            string tiem_min_string = tiem_min <= 9 ? "0" + tiem_min.ToString() : tiem_min.ToString();
            if (tiem_seconds <= 9)
            {
                showDownTiem.text = tiem_min_string + ":0" + tiem_seconds.ToString();
            }
            else
            {
                showDownTiem.text = tiem_min_string + ":" + tiem_seconds.ToString();
            }

        }
        return false;
    }

}
