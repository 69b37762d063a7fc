/*
 * Daily-task reward panel that shows the red-package coin balance with its yuan value and the
 * task's coin reward from StaticData. The award button hands the reward details to
 * AdvertisingGetAwardScript and plays a video. The static everyTaskGetAward_Action lets other code
 * destroy the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class EveryDayTaskGetAwardKing : MonoBehaviour
{
    public Text showMoney_Text;
    public Button getAward_Button;
    
    public Text redNumber_Text;
    public Button cloaseGame;
    public static System.Action everyTaskGetAward_Action;
    /// <summary>
    /// Set this to a DailytaskDataAutoData key before the panel starts, because Start and
    /// LookVideoGetAward index the table with it and a missing key throws.
    /// </summary>
    public static int EveryTaskID = 0;
    
    void Start()
    {
        // 10000 coins make one yuan, so 12345 coins gives 123 cents, shown as 1.23.
        int cents = (int)(GameControllerScript.Instance.RedPackgeNum / 10000f * 100d);
        showMoney_Text.text = string.Format("当前余额:{0}红包币≈{1}元", GameControllerScript.Instance.RedPackgeNum,
            (cents / 100f).ToString("0.00"));

        everyTaskGetAward_Action = () => { Destroy(gameObject); };

        AdManager.Get.ShowFeedAd();
        
        cloaseGame.onClick.AddListener(CloseButton);
        getAward_Button.onClick.AddListener(LookVideoGetAward);
        
        redNumber_Text.text = StaticData.Ins.DailytaskDataAutoData[EveryTaskID].gold.ToString();
        
    }

    public void LookVideoGetAward()
    {
        AdvertisingGetAwardScript.adv_RedPackageNumber = StaticData.Ins.DailytaskDataAutoData[EveryTaskID].gold;
        AdvertisingGetAwardScript.adv_EveryDayTaskID = EveryTaskID;
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.QiangZhiKanShiPin;
        AdvertisingGetAwardScript.AdvPlayVideo();
    }

    public void CloseButton()
    {
        // Hides the feed ad shown in Start before the panel closes.
        AdManager.Get.DisFeedAd();
        Destroy(this.gameObject);
    }
    
}
