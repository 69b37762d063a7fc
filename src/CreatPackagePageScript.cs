/*
 * Drives the level red-packet page's claim button and its NextLevel text. Start sets a static
 * action that destroys the page root two parents up, hooks the claim click, and attaches
 * DownTimeShowUIScript plus a next-level handler unless the level is 6, WXHasWithdrawal is 1 and
 * WXToken equals the fixed literal. Claiming on level 6 with count 1 and no withdrawal opens the
 * withdrawal canvas; otherwise it clears the count and starts a reward video.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
/// <summary>
///  创建红包界面 关联 CreatLevelRedGetMoneyScript 
/// </summary>
public class CreatPackagePageScript : MonoBehaviour
{
    public Text NextLevel;
    // Use this for initialization

    void Start()
    {
        refreshRedPage_Action_Red = () =>
        {
            // Destroys two levels up, so this button must sit exactly two levels below the page
            // root.
            Destroy(transform.parent.parent.gameObject);
        };
        GetComponent<Button>().onClick.AddListener(CreatRedPackage);

        if (GameControllerScript.Instance.LevelNum != 6 || WXMenagerScript.WXHasWithdrawal == 1 || WXMenagerScript.WXToken != "00000")
        {
            NextLevel.gameObject.AddComponent<DownTimeShowUIScript>();
            NextLevel.GetComponent<Button>().onClick.AddListener(NextLevelLoadGameScene);
        }

    }

    /// <summary>
    /// 领取红包币
    /// </summary>
    public void CreatRedPackage()
    {

        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1
           && WXMenagerScript.WXHasWithdrawal == 0)
        {
            //第7关通关之后创建具体的
            Instantiate(Resources.Load("UI/UIPage/RedPackage/GetMoneyPageRedPackageCanvas"));
            Destroy(transform.parent.parent.gameObject);
        }
        else
        {
            GameControllerScript.CreatRedPackageGetMoneyCount = 0;
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LevelRedPackageGetMoneyLookVideo;
            AdvertisingGetAwardScript.AdvPlayVideo();
        }
    }
    /// <summary>
    /// 加载游戏场景
    /// </summary>
    public void NextLevelLoadGameScene()
    {
        GameControllerScript.CreatRedPackageGetMoneyCount = 0;
        Destroy(transform.parent.parent.gameObject);
    }
    public static System.Action refreshRedPage_Action_Red;
}
