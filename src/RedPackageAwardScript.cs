using UnityEngine;
using UnityEngine.UI;
public class RedPackageAwardScript : MonoBehaviour
{
    public Text showMoney_Text;
    public Sprite twoGetAward_Sprite;
    public Sprite threeGetAward_Sprite;
    public Sprite EnghtAwardGetBut_Sprite;
    public Sprite SiexAwardGetBut_Sprite;
    public Sprite TenGetAward_Sprite;
    Text showRedPackageNUm;
    public Text level_Text;
    public Image progress;
    Image showButtonImage;
    Text getAwardNum;
    Button getAward_But;
    Button zhijieGetAward_But;
    MultipleEnum beiShu;
    private int redPackageNumber 
    {
        get
        {
            Debug.Log("通关获得的红包的条件:  "+GameControllerScript.Instance.LevelNum+"是否是老用户:  "+ WXMenagerScript.WXHasWithdrawal);
            if (WXMenagerScript.WXHasWithdrawal == 1)
            {
                return UnityEngine.Random.Range(20, 25);
            }
            else
            {
                if(GameControllerScript.Instance.LevelNum <= 6)
                {
                    return 80;
                }
                else if (GameControllerScript.Instance.LevelNum <= 21)
                {
                    return UnityEngine.Random.Range(30, 33);
                }
                else if (GameControllerScript.Instance.LevelNum <= 51)
                {
                    return UnityEngine.Random.Range(25, 28);
                }
                else
                {
                    return UnityEngine.Random.Range(20, 26);
                }
            }           
        }
    }
    void Start()
    {
        var money = GameControllerScript.Instance.RedPackgeNum / 10000f;

        showRedPackageNUm = transform.Find("ShowText/NumberText").GetComponent<Text>();
        showButtonImage = transform.Find("LookVideoGetAwardGetBut").GetComponent<Image>();
        getAwardNum = transform.Find("LookVideoGetAwardGetBut/Text").GetComponent<Text>();
        getAward_But = transform.Find("LookVideoGetAwardGetBut").GetComponent<Button>();
        transform.Find("NextButton").gameObject.AddComponent<DownTimeShowUIScript>();
        zhijieGetAward_But = transform.Find("NextButton").GetComponent<Button>();
        zhijieGetAward_But.onClick.AddListener(GetAward);
        int level = (GameControllerScript.Instance.LevelNum - 1) % 5;
        getAward_But.onClick.AddListener(GetAwardButtonOnClick);
        if (GameControllerScript.Instance.TenAwardGetBut >0)
        {
            showButtonImage.sprite = TenGetAward_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.TenAwardGetBut.ToString() + "次";
            beiShu = MultipleEnum.TenMultiple;
        }
        else if(GameControllerScript.Instance.EnghtAwardGetBut >0)
        {
            showButtonImage.sprite = EnghtAwardGetBut_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.EnghtAwardGetBut.ToString() + "次";
            beiShu = MultipleEnum.EngitMultiple;
        }
        else if (GameControllerScript.Instance.SiexAwardGetBut > 0)
        {
            showButtonImage.sprite = SiexAwardGetBut_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.SiexAwardGetBut.ToString() + "次";
            beiShu = MultipleEnum.SiexMultiple;
        }
        else if (GameControllerScript.Instance.ThreeAwardGetBut > 0)
        {
            showButtonImage.sprite = threeGetAward_Sprite;
            getAwardNum.text = "今日剩余:" + GameControllerScript.Instance.ThreeAwardGetBut.ToString() + "次"; 
            beiShu = MultipleEnum.ThreeMultiple;
        }
        else
        {
            beiShu = MultipleEnum.TwoMultiple;
            showButtonImage.sprite = twoGetAward_Sprite;
            getAwardNum.text = " ";
        }
    }
    private void GetAwardButtonOnClick()
    {
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LevelLookVideo;
        switch (beiShu)
        {
            case MultipleEnum.TwoMultiple:
                if ((GameControllerScript.Instance.LevelNum-1)%5 == 0)
                {
                    GameControllerScript.CreatRedPackageGetMoneyCount = 1;
                }
                GameControllerScript.Instance.RedPackgeNum += redPackageNumber;
#if UNITY_EDITOR
#else
                UnityDoDesSingle<AdManager>.Get.DisFeedAd();
#endif                
                GameControllerScript.Instance.LoadGameScenePlay();
                return;
            case MultipleEnum.ThreeMultiple:
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 3;
                AdvertisingGetAwardScript.adv_BeiLV = 3;
                break;
            case MultipleEnum.EngitMultiple:
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 8;
                AdvertisingGetAwardScript.adv_BeiLV = 8;
                break;
            case MultipleEnum.SiexMultiple:
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 6;
                AdvertisingGetAwardScript.adv_BeiLV = 6;
                break;
            case MultipleEnum.TenMultiple:
                AdvertisingGetAwardScript.adv_RedPackageNumber = redPackageNumber * 10;
                AdvertisingGetAwardScript.adv_BeiLV = 10;
                break;
            default:
                break;
        }
        AdvertisingGetAwardScript.AdvPlayVideo();
    }
    private void GetAward()
    {
        //通关开始菜单红包币统计
        GameControllerScript.Instance.RedPackgeNum += redPackageNumber;
        if ((GameControllerScript.Instance.LevelNum - 1) % 5 == 0)
        {
            GameControllerScript.CreatRedPackageGetMoneyCount = 1;
        }
        GameControllerScript.Instance.LoadGameScenePlay();
    }
}
