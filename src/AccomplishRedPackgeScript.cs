using DG.Tweening;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;
using Wind.Advertisements.Android;

public class AccomplishRedPackgeScript : MonoBehaviour
{
    public Text showMoney_Text;
    Text showRedPackageNum;
    GameObject nextButtonObj;
    Button Next_BU,Three_BUT;
    public static GetAwardKing awardking_Enum;
    public static int linetaskID;
    public static int everyDaytaskID;
    public static Action Action_AwardRedPackageNumber;
    private int count = 1;
    int redPackageNumber
    {
        get
        {
            switch (SingManagerScript.SingInNumber + 1)
            {
                case 1: return 50;
                case 2: return 50;
                case 3: return 60;
                case 4: return 60;
                case 5: return 80;
                case 6: return 80;
                case 7: return 100;
                default: return 0;
            }
        }
    }
    /// <summary>
    /// 在线奖励的类型
    /// </summary>
    private int onlineRedPackageNumber
    {
        get
        {
            switch (OnLineTimeManagerScript.OnLineGetAwardCount+1)
            {
                case 1:
                    return OnLineTimeManagerScript.OneOnLineAward;
                case 2:
                    return OnLineTimeManagerScript.TwoOnLineAward;
                case 3:
                    return OnLineTimeManagerScript.ThreeOnLineAward;
                case 4:
                    return OnLineTimeManagerScript.FourOnLineAward;
                default:
                    Debug.Log("没有奖励领取的次数");
                    return 0;
            }
        }
    }
    void Start()
    {
        var money = GameControllerScript.Instance.RedPackgeNum / 10000f;
        showMoney_Text.text = string.Format("当前余额:{0}红包币≈{1}元", GameControllerScript.Instance.RedPackgeNum, ((int)(money * 100f) / 100f).ToString("0.00"));
#if UNITY_EDITOR
#else
        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();
#endif
        showRedPackageNum = transform.Find("AwardNumberText").GetComponent<Text>();
        Debug.Log(awardking_Enum); switch (awardking_Enum)
        {
            case GetAwardKing.singin:
                showRedPackageNum.text = redPackageNumber.ToString();
                break;
            case GetAwardKing.online:
                showRedPackageNum.text = onlineRedPackageNumber.ToString();
                break;
            case GetAwardKing.lineTask:
                showRedPackageNum.text = StaticData.Ins.LinetaskdateDataAutoDate[linetaskID].glod.ToString();
                break;
            case GetAwardKing.everyDay:
                showRedPackageNum.text = StaticData.Ins.DailytaskDataAutoData[everyDaytaskID].gold.ToString();
                break;
            default:
                Debug.Log("没找到对应的类型");
                break;
        }

        Next_BU = transform.Find("NextButton").GetComponent<Button>();
        Three_BUT = transform.Find("DoubleAwardGetBut").GetComponent<Button>();
        nextButtonObj = transform.Find("NextButton").gameObject;
        nextButtonObj.AddComponent<DownTimeShowUIScript>();

        Next_BU.onClick.AddListener(GetRedPackageNum);
        Three_BUT.onClick.AddListener(ThreeGetRedPackageNum);
    }
    private void GetRedPackageNum()
    {
        count = 1;
        AwardRedPackageNumber();
    }
    private void ThreeGetRedPackageNum()
    {
        count = 2;
        AwardRedPackageNumber();
    }
    public void AwardRedPackageNumber()
    {
        Action_AwardRedPackageNumber = () =>
        {
            Destroy(gameObject);
        };
        switch (awardking_Enum)
        {
            case GetAwardKing.singin:
                if (count == 1)
                {
                    GameControllerScript.Instance.RedPackgeNum += redPackageNumber;
                    SingManagerScript.SingInNumber++;
                    GameObject.Find("SinginCanvas(Clone)").transform.Find("SinginBGImage/SingInBG").GetComponent<CreatSingInScript>().CreatSinginNum();
                    SinginTanhaoShwo.weatherSings = 1;

                    SingInbutScript.Action_ButtonSing();
#if UNITY_EDITOR

#else
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
#endif                    
                    Destroy(gameObject);
                }
                else
                {
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.SinginLookVideo;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case GetAwardKing.online:
                if (count == 1)
                {
                    GameControllerScript.Instance.RedPackgeNum += onlineRedPackageNumber;
                    OnLineTimeManagerScript.OnLineGetAwardCount++;
                    GameObject.Find("SinginCanvas(Clone)").transform.Find("OnLineBGImage/OnLineAwardShow").GetComponent<OnLineGetButScript>().CreatShowAwardUI();
#if UNITY_EDITOR
#else
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
#endif
                    Destroy(gameObject);
                }
                else
                {
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.OnLineLookVideo;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = onlineRedPackageNumber * 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case GetAwardKing.lineTask:
                if (count == 1)
                {
                    GameControllerScript.Instance.RedPackgeNum += StaticData.Ins.LinetaskdateDataAutoDate[linetaskID].glod;
                    MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.lineArr, linetaskID, TaskDataEnum.progress, 1.3f);
                    GameControllerScript.Instance.HaveNewLineTaskAccomplish--;
 
                    GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>().CreatTaskList();
#if UNITY_EDITOR
#else
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
#endif
                    Destroy(gameObject);
                }
                else
                {
                    AdvertisingGetAwardScript.adv_LineTaskID = linetaskID;
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LineTaskVoido;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = StaticData.Ins.LinetaskdateDataAutoDate[linetaskID].glod * 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            case GetAwardKing.everyDay:
                if (count == 1)
                {
                    GameControllerScript.Instance.RedPackgeNum += StaticData.Ins.DailytaskDataAutoData[everyDaytaskID].gold;
                    MyToolsScript.Instance.JsonController.SaveDateToLitJson(JsonDateNameEnum.evelyDayArr, everyDaytaskID, TaskDataEnum.progress, 1.3f);
                    GameControllerScript.Instance.HaveNewTaskAccomplish--;
                    GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/ButBGImage").GetComponent<LineOrEveryDayScript>().CreatTaskList();

#if UNITY_EDITOR
#else
                    UnityDoDesSingle<AdManager>.Get.DisFeedAd();
#endif
                    Destroy(gameObject);
                }
                else
                {
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.EveryDayTaskVideo;
                    AdvertisingGetAwardScript.adv_EveryDayTaskID = everyDaytaskID;
                    AdvertisingGetAwardScript.adv_RedPackageNumber = StaticData.Ins.DailytaskDataAutoData[everyDaytaskID].gold * 3;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                }
                break;
            default:
                break;
        }
    }
}
