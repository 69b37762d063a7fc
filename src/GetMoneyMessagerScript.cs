/*
 * Withdrawal panel that shows the red-package balance in yuan and the voucher amount, and turns a
 * withdraw click into a WeChat payout. The amount arrives through the static GetMoney_Action.
 * SignWXLoad forces a WeChat login first, then checks the balance, the one-per-day limit, the
 * required video count and the amount cap. Only then does it call HttpTool.WXPay, whose callback
 * deducts the coins and refreshes the text. Awake binds the refresh actions so that Start and
 * other scripts can call them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoneyMessagerScript : MonoBehaviour
{
    public GameObject head;
    public Button withdrawDeposit_Button;

    public Text showMoney_Text;
    /// <summary>
    /// Sets getMoneyNumber in yuan; it must be called before the withdraw button is pressed,
    /// otherwise SignWXLoad checks an amount of 0.
    /// </summary>
    public static System.Action<float> GetMoney_Action;
    
    private float getMoneyNumber = 0;

    public System.Action RefreshMoney_Action;
    
    public static System.Action RefreshTicket_Action;
    public GameObject TiXian;
    public Button back_Button;
    public Text DaiJinQUan;
    public Transform getMoneyLookVideoNum;

    private HttpTool tool;
    private System.Action<int, int> action;
    private HttpTool wxContrl;
    private System.Action wxpayAction;
    public static System.Action wxLoginRefreshMoney_Action;
    
    
    /// <summary>
    /// PlayerPrefs-backed withdrawal count for today. Reading it creates the key at 0, and a value
    /// of 1 makes SignWXLoad refuse further withdrawals.
    /// </summary>
    public static int WeatherGetMoney_Today
    {
        get
        {
            if (!PlayerPrefs.HasKey("WeatherGetMoney_Today"))
            {
                PlayerPrefs.SetInt("WeatherGetMoney_Today",0);
            }
            return PlayerPrefs.GetInt("WeatherGetMoney_Today");
        }
        set
        {
            PlayerPrefs.SetInt("WeatherGetMoney_Today",value);
        }
    }
    
   private string money
   {
       get
       {
           // Converts coins to yuan, truncated to cents: 12345 coins is 1.2345 yuan, which becomes
           // 123 cents and then "1.23".
           return (((int)(GameControllerScript.Instance.RedPackgeNum / 10000f * 100) / 100f)).ToString("0.00");
       }
   }


    void Awake()
    {
        GetMoney_Action = (float num) => { getMoneyNumber = num; };


        RefreshMoney_Action = () =>
        {
            showMoney_Text.text = money;
        };

        RefreshTicket_Action = () =>
        {
            DaiJinQUan.text = GameControllerScript.Instance.TicketMoney.ToString();
        };

    }
    void Start()
    {
        wxContrl = GameObject.Find("GameController").GetComponent<HttpTool>();

        RefreshMoney_Action.Invoke();
        
        withdrawDeposit_Button.onClick.AddListener(SignWXLoad);


        back_Button.onClick.AddListener(BackButton);
        tool  = GameObject.Find("GameController").GetComponent<HttpTool>();
    }

   
   
    
    /// <summary>
    /// Receives the WeChat login code. Its name matches the callback passed to WXTool.LogIn, and
    /// the code is forwarded through HttpTool.WXSion.
    /// </summary>
    public void setstring(string code)
    {
        Debug.Log("拉去微信");
        WXMenagerScript.WXCode = code;

        tool.WXSion(code);
    }
    
    
    
    public void SignWXLoad()
    {

        // While WXToken still holds "00000" the user counts as not logged in. In that case the
        // balance refresh is staged for after login, and a WeChat login starts instead of a
        // withdrawal.
        if (WXMenagerScript.WXToken == "00000")
        {

            wxLoginRefreshMoney_Action = () => { showMoney_Text.text = money;};
            
            GameControllerScript._wxLogin = 0;
          
            Debug.Log("_splash:" + GameControllerScript._splash + "  _expressFeed:" + GameControllerScript._expressFeed +
                      " _fullScreen:" + GameControllerScript._fullScreen + " _expressReward:" + GameControllerScript._expressReward + "_wxLogin" + GameControllerScript._wxLogin);
            WXTool.LogIn("WithdrawPanel", "setstring");
            return;
        }

        if (GameObject.Find("MyMessagePageCanvas(Clone)") != null)
        {
            GameObject.Find("MyMessagePageCanvas(Clone)/MyMessagePage/TaskBGImage/Image").GetComponent<HeadShowScript>()
                .Guanbi();
        }

        head.SetActive(false);    
        GameControllerScript.CreatRedPackageGetMoneyCount = 0;
        if (GameControllerScript.Instance.RedPackgeNum / 10000f >= getMoneyNumber)
        {
            // A first withdrawal of 0.3 yuan with no earlier WeChat withdrawal skips the daily,
            // video and amount checks. This happens only once, because the NewUse_ssss key is then
            // set.
            if (!PlayerPrefs.HasKey("NewUse_ssss") && (WXMenagerScript.WXHasWithdrawal) == 0 && getMoneyNumber == 0.3f)
            {
                PlayerPrefs.SetInt("NewUse_ssss", 1);
            }
            else
            {
                Debug.Log("今日提现次数:  "+WeatherGetMoney_Today);
                if (WeatherGetMoney_Today == 1)
                {
                    
                    GameControllerScript.ToolMessage_Action("每日可提现一次,请明日再来!");
                    return;
                }
                // If too few videos have been watched, this opens the video panel, passes the
                // amount through GetMoneyXianZhiLookVideo.moneyNum and stops.
                if (GameControllerScript.TotalVideoNumber < GetMoneyLookVideoNum())
                {
                    GetMoneyXianZhiLookVideo.moneyNum = getMoneyNumber;
                    Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoneyLooKVideoPanelCanvas"));
                    return;
                }

                if (getMoneyNumber >= 10)
                {
                    GameControllerScript.ToolMessage_Action("该提现通道繁忙,请使用其他通道提现");
                    return;
                }
            }
            // Callback handed to WXPay that removes the amount × 10000 coins, so 0.5 yuan deducts
            // 5000, and then redraws the balance.
            wxpayAction = () => {
               GameControllerScript.Instance.RedPackgeNum-= (int) (getMoneyNumber * 10000);
               showMoney_Text.text = money;
               RefreshMoney_Action.Invoke();
             };
            
                // WXPay takes the amount in cents, so 0.5 yuan sends 50.
                wxContrl.WXPay((int)(getMoneyNumber * 100),wxpayAction);
            
        }
        else
        {

            GameControllerScript.ToolMessage_Action("余额不足!");
            GameControllerScript.CreatRedPackageGetMoneyCount = 0;
        }
    }

    private void BackButton()
    {

        // On level 6 the panel cannot close while CreatRedPackageGetMoneyCount is non-zero;
        // SignWXLoad resets that count to 0.
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount != 0)
        {
            return;
        }
        Destroy(this.transform.parent.gameObject);
       

    }
    int GetMoneyLookVideoNum()
    {
        // Videos required per amount, about 28 per yuan (0.3 needs 8, 2 needs 56); any amount not
        // listed returns 0.
        switch (getMoneyNumber)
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
