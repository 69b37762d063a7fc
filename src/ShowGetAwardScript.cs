/*
 * Shows a just-won award popup. The caller sets awardNumber and count before Start runs. Count 1
 * shows the red-packet variant with a balance line, and any other count shows the gold variant
 * with an empty balance line. A feed ad is shown while the popup is open and is dismissed when the
 * collect button destroys it.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LitJson;

public class ShowGetAwardScript : MonoBehaviour
{
    public Text showMoney_Text;
    public Image RedPackage;
    public Image GoldPackage;
    public Button zhijieGet_But;
    Text redNum_Text;
    public int awardNumber;
    public Action showGetRedA_Action;
    public int count = 1;
    Image show;
    void Start()
    {



        // Shows RedPackgeNum minus awardNumber, converted at 10000 coins per yuan and truncated to
        // two decimals, e.g. 123456 → 12.3456 → 1234 → 12.34.
        var money = (GameControllerScript.Instance.RedPackgeNum - awardNumber) / 10000f;

        if (count == 1)
        {       
            showMoney_Text.text = string.Format("当前余额:{0}红包币≈{1}元", GameControllerScript.Instance.RedPackgeNum - awardNumber, ((int)(money * 100) / 100f).ToString("0.00"));

        }
        else
        {
            showMoney_Text.text = "";
        }

        AdManager.Get.ShowFeedAd();

        zhijieGet_But.onClick.AddListener(GetBut);
        redNum_Text = transform.Find("AwardNumberText").GetComponent<Text>();
        redNum_Text.text = awardNumber.ToString();
        if (count == 1)
        {
            GoldPackage.gameObject.SetActive(false);
        }
        else
        {
            RedPackage.gameObject.SetActive(false);
        }
    }
    void GetBut()
    {
        if (count == 1 || count == 2)
        {
            // For counts 1 and 2, clears weatherCurrentRun on the lucky wheel controller, but only
            // if that canvas clone is in the scene.
            if (GameObject.Find("LuckTurntableCanvas(Clone)") != null)
            {
                GameObject.Find("LuckTurntableCanvas(Clone)").transform.Find("LuckyTruntableBGImage").GetComponent<LuckyTruntableControllerScript>().weatherCurrentRun = false;
            }
        }
        AdManager.Get.DisFeedAd();
        Destroy(gameObject);
    }
}
