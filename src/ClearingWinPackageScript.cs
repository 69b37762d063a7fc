/*
 * Win-reward panel: Start shows a feed ad, displays GameControllerScript.AGetGold and wires two
 * buttons. The double button hands a tripled reward to AdvertisingGetAwardScript and registers
 * winGold_Action to destroy this panel. The next button credits the plain reward, resets
 * FlyDistance, opens the red-package canvas and destroys the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///   胜利补偿红包脚本
/// </summary>
public class ClearingWinPackageScript : MonoBehaviour
{

    private Text      getGoldNum;
    private Button    douubleGet_But;
    private Button    nextPackage_But;
    /// <summary>
    /// Static callback slot; each DoubleGetGold call replaces it with a lambda that destroys this
    /// panel.
    /// </summary>
    public  static Action winGold_Action;

    // Use this for initialization
    void Start()
    {
        //显示原生广告
        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();

        //获取金币值
        getGoldNum  = transform.Find("ShowText/NumberText").GetComponent<Text>();

        douubleGet_But  = transform.Find("DoubleAwardGetBut").GetComponent<Button>();
        nextPackage_But = transform.Find("NextButton").GetComponent<Button>();

        getGoldNum.text = GameControllerScript.Instance.AGetGold.ToString();

        douubleGet_But.onClick.AddListener(DoubleGetGold);
        nextPackage_But.onClick.AddListener(NetPackage);

    }

    //玩家金币*3倍
    private void DoubleGetGold()
    {
        //关闭原生广告
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
        AdvertisingGetAwardScript.lookvideoKing       = LookVideoEnumKing.General;
        // With an AGetGold of 50 the ad reward is set to 150; nothing is added to GoldNum here.
        AdvertisingGetAwardScript.adv_GoldNumber      = GameControllerScript.Instance.AGetGold * 3;

        //回调方法
        winGold_Action = () =>
        {
            Destroy(gameObject);
        };

        // winGold_Action is already assigned when the video call starts.
        AdvertisingGetAwardScript.AdvPlayVideo();
    }

    //领取金币
    private void NetPackage()
    {
        //增加金币，去领取页面
        GameControllerScript.Instance.GoldNum   += GameControllerScript.Instance.AGetGold;

        /*------重置----*/
        //结算完毕重置飞行距离
        GameControllerScript.Instance.FlyDistance=0;

        MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinRedPackageCanvas);

        Destroy(gameObject);
    }
}
