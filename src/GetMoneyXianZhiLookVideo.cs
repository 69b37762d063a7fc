/*
 * Panel that shows how many videos a withdrawal of moneyNum yuan needs and how many have been
 * watched. Its button plays a video in LookVideoAddNum mode, and the back button destroys the
 * parent object. GetMoneyXianZhiLookVideo_Action rewrites the watched count so other code can
 * refresh it after a video.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoneyXianZhiLookVideo : MonoBehaviour
{
    /// <summary>
    /// Set by GetMoneyMessagerScript before the panel is instantiated; Start reads it once to build
    /// the requirement text.
    /// </summary>
    public static float moneyNum = 0;
    
    public Button lookVideo_Button;
    public Button bcak_Button;
    
    public Text showTextNum;
    
    public Text showText_CurrentNum;

    private Text showText;
    
    public static System.Action GetMoneyXianZhiLookVideo_Action;
    
    void Start()
    {
        showText = transform.Find("BgImage/LookVideoNum").GetComponent<Text>();

        GetMoneyXianZhiLookVideo_Action = () => { showText_CurrentNum.text = "当前观看次数<color=red>" + GameControllerScript.TotalVideoNumber + "</color> 次" ; };
        GetMoneyXianZhiLookVideo_Action.Invoke();
        
        showTextNum.text = string.Format("提现{0}元至少需要观看{1}次视频", moneyNum,GetMoneyLookVideoNum());
        
        bcak_Button.onClick.AddListener(BackButton);
        
        lookVideo_Button.onClick.AddListener(LookVideo);
    }

    public void LookVideo()
    {
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVideoAddNum;
        AdvertisingGetAwardScript.AdvPlayVideo();
    }

    public void BackButton()
    {
        Destroy(transform.parent.gameObject);
    }

    /// <summary>
    /// Same amount-to-video table as GetMoneyMessagerScript.GetMoneyLookVideoNum; the two must
    /// match for the shown requirement to equal the real check.
    /// </summary>
    static int GetMoneyLookVideoNum()
    {
        switch (moneyNum)
        {
           case 0.3f:
               return 8;
           case 0.5f:
               return 14;
           case 1:
               return 28;
           case 2:
               return 56;
           case 10:
               return 280;
           case 20:
               return 560;
        }

        return 0;
    }
}
