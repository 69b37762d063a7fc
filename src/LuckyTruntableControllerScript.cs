/*
 * Runs a prize wheel with a limited number of spins stored in PlayerPrefs. A click goes to
 * BeganToDraw. On the 3rd, 6th and 9th spins it hands off to a rewarded video instead of spinning.
 * Otherwise RotatiomGetAward picks the prize from the spin's place in the sequence, spends a spin
 * and starts the DOTween rotation. When the tween ends, the prize is paid and the counter is
 * refreshed. Half a second later GetAwardPage opens and clears weatherCurrentRun, which allows the
 * next spin and closing again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System;
using LitJson;
using System.Security.Cryptography;

/// <summary>
/// One wheel prize: a weight used by GetResult, a stop angle in degrees added to the spin, and
/// either a gold amount or a red-packet amount. A nonzero hb takes precedence when the prize is
/// paid.
/// </summary>
public class AwardConfig
{
    /// <summary>
    /// 概率
    /// </summary>
    public float probability;
    /// <summary>
    /// 角度
    /// </summary>
    public float angle;
    /// <summary>
    /// 金币数量
    /// </summary>
    public int glod;
    /// <summary>
    /// 红包数量
    /// </summary>
    public int hb;
}
public class LuckyTruntableControllerScript : MonoBehaviour
{
    public Button closeLuckyTruntable_BUT;//关闭幸运大转盘
    private Button starLuckyTruntable_but;//启动幸运大转盘
    private Transform luckyPointer;
    private Text showLuckyDrow_Text;
    List<AwardConfig> awardConfigs = null;
    public bool weatherCurrentRun = false;
    public Sprite[] sprites;
    int GoldNumber;
    private void CloseLuckyTruntable()
    {
        // Closing is refused from the start of a spin until the award page opens; otherwise the
        // wheel's parent object is destroyed.
        if (weatherCurrentRun)
        {
            GameControllerScript.ToolMessage_Action("结束大转盘后才可以关闭");
            return;
        }
        UnityEngine.Object.Destroy(transform.parent.gameObject);
    }
    /// <summary>
    /// Spins left. The first read of a missing key stores 10 and returns it.
    /// </summary>
    public static int LuckyDrowNumber
    {
        get
        {
            if (!PlayerPrefs.HasKey("LuckyDrowNumber"))
            {
                PlayerPrefs.SetInt("LuckyDrowNumber", 10);
            }
            return PlayerPrefs.GetInt("LuckyDrowNumber");
        }
        set
        {
            PlayerPrefs.SetInt("LuckyDrowNumber", value);
        }
    }
    private void Start()
    {
        closeLuckyTruntable_BUT.onClick.AddListener(CloseLuckyTruntable);
        // Sets the base gold unit to a tenth of (Force*10 + Speed*30 + Elastic*6 + 100),
        // truncated. With stats of 1, 1 and 1 that is 14.6, so the unit is 14.
        GoldNumber = (int)((GameControllerScript.Instance.Force * 10 + GameControllerScript.Instance.Speed * 30 + GameControllerScript.Instance.Elastic * 6 + 100) * 0.1f);
        ShowTextUIGoldNumber();
        awardConfigs = new List<AwardConfig>
            {
                new AwardConfig{ probability = 10, angle = 40, glod = 200},
                new AwardConfig{probability=20,angle=40,hb = 200},
                 new AwardConfig{probability=30,angle=40,hb = 200}
            };
        showLuckyDrow_Text = transform.Find("TruntableNumText").GetComponent<Text>();
        starLuckyTruntable_but = transform.Find("StarBagTruntableButton").GetComponent<Button>();
        ShowLuckyDrowNum();
        luckyPointer = transform.Find("PrizeBGImage");
        starLuckyTruntable_but.onClick.AddListener(BeganToDraw);
    }
    public AwardConfig GetResult()
    {
        // Picks by cumulative weight: the roll from 0 to 99 lands in the first entry whose running
        // total reaches it. With weights 10, 20 and 30, a roll of 25 passes the first total of 10
        // and stops at 30, which is the second entry.
        int i = UnityEngine.Random.Range(0, 100);
        float temp = 0;
        for (int x = 0; x < awardConfigs.Count; x++)
        {
            temp += awardConfigs[x].probability;
            if (i <= temp)
            {
                return awardConfigs[x];
            }
        }
        return null;
    }
    AwardConfig _prize;
    public void RotatiomGetAward()
    {
        luckyPointer.rotation = Quaternion.Euler(Vector3.zero);
        // The spin number is 11 minus the spins left, so 10 left gives spin 1 and 1 left gives
        // spin 10. GetAward reaches GetResult only for numbers outside 1..10.
        _prize = GetAward(11 - LuckyDrowNumber);
        PointerRotationIE(_prize);
        // The spin is counted and weatherCurrentRun is set at once, so further clicks and close
        // requests during the 3-second tween are refused.
        LuckyDrowNumber--;
        GameControllerScript.Instance.OnDayLuckyNum++;
        weatherCurrentRun = true;
    }
    private void BeganToDraw()
    {
        if (LuckyDrowNumber <= 0)
        {
            GameControllerScript.ToolMessage_Action("转盘次数已用完!");
            return;
        }
        // With N spins left, the next spin is number 11 - N. This matches when N is 8, 5 or 2 (the
        // 3rd, 6th and 9th spins), which are routed to the video instead of spinning here.
        if (!weatherCurrentRun && (10 - (LuckyDrowNumber - 1)) % 3 == 0)
        {
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LuckyLookVideo;

            AdvertisingGetAwardScript.AdvPlayVideo();
            return;
        }
        if (!weatherCurrentRun)
        {
            RotatiomGetAward();
        }
    }

    public Text[] showGoldText_Arr;

    public void ShowTextUIGoldNumber()
    {
        for (int i = 0; i < showGoldText_Arr.Length; i++)
        {
            // Labels show 4, 8, 12 and so on times the base unit, by position; with a unit of 14,
            // the first two read 56 and 112.
            showGoldText_Arr[i].text = "金币+" + (GoldNumber * ((i + 1) * 4)).ToString();
        }
    }


    /// <summary>
    /// Gives a fixed prize by spin number. Spins 1, 7 and 10 give 8 units of gold at 90 degrees.
    /// Spins 2, 4, 5 and 8 give 4 units at 0 degrees. Spins 3, 6 and 9 give red packets of 100, 80
    /// and 70 at 315, 225 and 45 degrees.
    /// </summary>
    private AwardConfig GetAward(int index)
    {
        switch (index)
        {
            case 1:
            case 7:
            case 10:
                return new AwardConfig { glod = GoldNumber * 8, angle = 90 };
            case 2:
            case 4:
            case 5:
            case 8:
                return new AwardConfig { glod = GoldNumber * 4, angle = 0 };
            case 3:
                return new AwardConfig { hb = 100, angle = 315 };
            //钱包红包
            case 6:
                return new AwardConfig { hb = 80, angle = 225 };
            case 9:
                return new AwardConfig { hb = 70, angle = 45 };
            default:
                return GetResult();
        }
    }
    private void PointerRotationIE(AwardConfig _prize)
    {
        // Turns four full circles plus the prize angle over 3 seconds, added to the current
        // rotation. RotatiomGetAward zeroes the rotation first, so every spin starts from the same
        // place.
        luckyPointer.DORotate(new Vector3(0, 0, 1440 + _prize.angle), 3, RotateMode.LocalAxisAdd).OnComplete(() =>
        {
            if (_prize.hb != 0)
            {
                GameControllerScript.Instance.RedPackgeNum += _prize.hb;
            }
            else
            {
                GameControllerScript.Instance.GoldNum += _prize.glod;
            }
            ShowLuckyDrowNum();
            // GetAwardPage is called by name through Invoke, so renaming the method stops it from
            // being called.
            Invoke("GetAwardPage", 0.5f);
        });
    }
    private void ShowLuckyDrowNum()
    {
        showLuckyDrow_Text.text = "剩余次数:" + LuckyDrowNumber.ToString();
        // Flags the button when the next spin will be a video spin (8, 5 or 2 spins left) by using
        // sprites[1] and showing the Text child. sprites must therefore hold at least two entries.
        if ((10 - (LuckyDrowNumber - 1)) % 3 == 0 && LuckyDrowNumber != 10)
        {
            starLuckyTruntable_but.GetComponent<Image>().sprite = sprites[1];
            transform.Find("Text").gameObject.SetActive(true);
        }
        else
        {
            starLuckyTruntable_but.GetComponent<Image>().sprite = sprites[0];
            transform.Find("Text").gameObject.SetActive(false);
        }
    }
    //ShowGetAwardScript
    public void GetAwardPage()
    {
        ShowGetAwardScript _show = Instantiate(Resources.Load<GameObject>("UI/Task/ShowGetAwardSinginPage")).GetComponent<ShowGetAwardScript>();
        // A red-packet prize is shown with count 1 and a gold prize with count 2.
        // weatherCurrentRun is cleared here rather than when the tween ends, which keeps spinning
        // and closing locked until this page opens.
        if (_prize.hb != 0)
        {
            _show.awardNumber = _prize.hb;
            _show.count = 1;
        }
        else
        {
            _show.awardNumber = _prize.glod;
            _show.count = 2;
        }
        weatherCurrentRun = false;
    }
}
