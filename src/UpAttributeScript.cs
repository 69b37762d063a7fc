/*
 * Handles the upgrade button on one attribute panel; the panel's KingAttriScript tag decides
 * whether force, speed, elasticity or offline gold is upgraded. A click either spends the price
 * that AttributeScript.CreatAtt stored in goldNum and raises that level, or, when gold is short,
 * starts a rewarded video with skillNumberCount 1 to 4 naming the attribute. After a gold upgrade,
 * RefreshShuXing has AttributeScript rebuild its panel and then restyles this button through
 * RefreshShowAtt. Per-attribute PlayerPrefs counters decide whether a short-on-gold button offers
 * a video or is greyed out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 属性——脚本
/// </summary>
public class UpAttributeScript : MonoBehaviour {

    private Transform upAtt_But;
    private Transform showGold_Text;

    public  Sprite    lookVB;
    public  Sprite    huiB;

    private Image     butt_image;

    /// <summary>
    /// AttributeScript found in Start; its goldNum is the price tested in UpLevelAtt.
    /// </summary>
    private  AttributeScript attHome;

    /// <summary>
    /// Parent passed back to CreatAtt, the same AttributeLevelBG object that holds attHome.
    /// </summary>
    private  GameObject attParent;

   private  AttributeEnum attKing;

	// Use this for initialization
	void Start () {

        // Requires GameSceneCanvas/AttributeLevelBG with an AttributeScript to exist when this
        // Start runs.
        attHome = GameObject.Find("GameSceneCanvas").transform.Find("AttributeLevelBG").GetComponent<AttributeScript>();


        //初始化看视频次数 进入游戏标记位
        if (!PlayerPrefs.HasKey("ForceCountLookVideoing"))
            PlayerPrefs.SetInt("ForceCountLookVideoing",0);

        // Like the force key above, each counter is created as 0 only when absent, so stored
        // counts survive restarts; RefreshShowAtt treats 0 as a video still being allowed.
        if (!PlayerPrefs.HasKey("SpeedCountLookVideoing"))
            PlayerPrefs.SetInt("SpeedCountLookVideoing", 0);

        if (!PlayerPrefs.HasKey("ElasticityCountLookVideoing"))
            PlayerPrefs.SetInt("ElasticityCountLookVideoing", 0);

        if (!PlayerPrefs.HasKey("OFFLineCountLookVideoing"))
            PlayerPrefs.SetInt("OFFLineCountLookVideoing", 0);

        if (!PlayerPrefs.HasKey("LookVideoUpLevelBut"))
            PlayerPrefs.SetInt("LookVideoUpLevelBut",0);

        attParent = GameObject.Find("GameSceneCanvas/AttributeLevelBG");
        // These child paths match the ones CreatAtt writes into, so the script works only on an
        // object shaped like that panel.
        showGold_Text   = this.transform.Find("UpLevelBut/GoldUpLevelNumText");

        upAtt_But       = this.transform.Find("UpLevelBut");               //升级按钮

        butt_image      = upAtt_But.GetComponent<Image>();                        //升级按钮图片展示
     
        //初始化显示
        RefreshShowAtt();

        //增加监听
       upAtt_But.transform.GetComponent<Button>().onClick.AddListener( UpLevelAtt);
        
    }

    //升级
    private void UpLevelAtt()
    {
        // At tutorial counter 5, SpeedBut in the parent gets a Canvas with override sorting at
        // order 11, plus a GraphicRaycaster so clicks still reach it on that nested canvas.
        // OurerXinShou is then called.
        if (PlayerPrefs.GetInt("OurerXinShouZhiYincount") == 5)
        {
            GameObject obj = this.transform.parent.Find("SpeedBut").gameObject;

            Canvas canvas = obj.AddComponent<Canvas>();
            obj.AddComponent<GraphicRaycaster>();

            canvas.overrideSorting = true;
            canvas.sortingOrder    = 11;
            OurerXinShouZhiYin.OurerXinShou();
         
        }
        // Both tutorial checks run before the upgrade, so a tutorial click also performs the
        // upgrade or starts the video below.
        if (PlayerPrefs.GetInt("OurerXinShouZhiYincount") == 7)
        {
            //移除提示按钮后 移除这个按钮的z值处理脚本
            Destroy(upAtt_But.GetComponent<GraphicRaycaster>());
            Destroy(upAtt_But.GetComponent<Canvas>());

            OurerXinShouZhiYin.OurerXinShou();
        }

       // Read on each click and kept in the field, because RefreshShuXing later passes it to
       // CreatAtt.
       attKing = transform.GetComponent<KingAttriScript>().AttKing;

        switch (attKing)
        {
            //力量
            case AttributeEnum.Force:
              
                //判断金币是否足够
                if (GameControllerScript.Instance.GoldNum >=attHome.goldNum)
                {
                    //重置看视频数

                    PlayerPrefs.SetInt("ForceCountLookVideoing", 0);
                    // A gold upgrade resets this attribute's video counter, so if the next price
                    // is unaffordable the button offers a video again.
                    PlayerPrefs.SetInt("LookVideoUpLevelBut",     0);

                    //数据库增加
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    // The price is the goldNum from the last CreatAtt, for example 36 at force
                    // level 3; gold equal to the price is enough.
                    GameControllerScript.Instance.Force   ++;

                    //刷新属性界面
                    RefreshShuXing();
         
                }
                else
                {//跳转看视频获取金币
                    // Short on gold: nothing is deducted or raised here. The ad flow receives
                    // skillNumberCount 1 for force, 2 for speed, 3 for elasticity and 4 for
                    // offline.
                    AdvertisingGetAwardScript.lookvideoKing       = LookVideoEnumKing.SkillUpLookVideo;

                    //传进来属性类型
                    AdvertisingGetAwardScript.skillNumberCount    = 1;

                    //广告方法

                    AdvertisingGetAwardScript.AdvPlayVideo();

                }

                break;

            case AttributeEnum.Speed:

                //判断金币是否足够
                if (GameControllerScript.Instance.GoldNum >= attHome.goldNum)
                {
                    //重置看视频数
                    PlayerPrefs.SetInt("SpeedCountLookVideoing", 0);
                    PlayerPrefs.SetInt("LookVideoUpLevelBut",    0);

                    //数据库增加
                    GameControllerScript.Instance.GoldNum  -= attHome.goldNum;
                    GameControllerScript.Instance.Speed    ++;

                    //刷新属性界面
                    RefreshShuXing();
                }
                else
                {//跳转看视频获取金币
                   AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.SkillUpLookVideo;
                   //传进来属性类型
                   AdvertisingGetAwardScript.skillNumberCount = 2;

                    //广告方法
                    AdvertisingGetAwardScript.AdvPlayVideo();

                }
                break;
            case AttributeEnum.Elasticity:

                //判断金币是否足够
                if (GameControllerScript.Instance.GoldNum >= attHome.goldNum)
                {
                    //重置看视频数
                    PlayerPrefs.SetInt("ElasticityCountLookVideoing", 0);
                    PlayerPrefs.SetInt("LookVideoUpLevelBut",         0);

                    //数据库增加
                    GameControllerScript.Instance.GoldNum     -= attHome.goldNum;
                    GameControllerScript.Instance.Elastic     ++;

                    //刷新属性界面
                    RefreshShuXing();
                }
                else
                {//跳转看视频获取金币

                   AdvertisingGetAwardScript.lookvideoKing    = LookVideoEnumKing.SkillUpLookVideo;

                    //传进来属性类型
                    AdvertisingGetAwardScript.skillNumberCount = 3;
                    
                    //广告方法
                    AdvertisingGetAwardScript.AdvPlayVideo();
                    
                }
                break;

            case AttributeEnum.OFFLine:
                //判断金币是否足够
                if (GameControllerScript.Instance.GoldNum >= attHome.goldNum)
                {
                    //重置看视频数
                    PlayerPrefs.SetInt("OFFLineCountLookVideoing", 0);

                    PlayerPrefs.SetInt("LookVideoUpLevelBut", 0);

                    //数据库增加
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;

                    GameControllerScript.Instance.OFFLineNum++;

                    //刷新属性界面
                    RefreshShuXing();
                }
                else
                {//跳转看视频获取金币
                    AdvertisingGetAwardScript.lookvideoKing    = LookVideoEnumKing.SkillUpLookVideo;

                    //传进来属性类型
                    AdvertisingGetAwardScript.skillNumberCount = 4;
                    
                    //广告方法
                    AdvertisingGetAwardScript.AdvPlayVideo();
                    
                }
                break;
        }

        // Runs after every branch, including the video branch where gold has not changed.
        GameControllerScript.Instance.RefreshGold.RefreshGoldNum();
    }



    //看视频 升级方法Go回调方法
    public void RefreshShuXing()
    {
        // Rebuilds AttributeScript's panel, which recomputes goldNum at the new level, before this
        // button is restyled.
        attHome.CreatAtt(attKing, attParent);

        RefreshShowAtt();
    }

    //初始化展示升级经验和按钮变灰处理
    private void RefreshShowAtt()
    {
        //显示处理， 升级属性需要的金币大于自己的时候
        switch (transform.GetComponent<KingAttriScript>().AttKing)
        {
            // The button changes only when gold is below the price for the current level; with
            // enough gold it keeps the look and clickability it was built with.
            case AttributeEnum.Force:
                // The price uses this class's copy of the formula, which matches
                // AttributeScript.GetUpLevelGoldNum, so it equals the goldNum shown on the panel.
                if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.Force))
                {
                    ShowUpButton(PlayerPrefs.GetInt("ForceCountLookVideoing"));
                   
                }
                break;

            case AttributeEnum.Speed:
              if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.Speed))
              {
                  ShowUpButton(PlayerPrefs.GetInt("SpeedCountLookVideoing"));
                  
              }
              break;

            case AttributeEnum.Elasticity:
              if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.Elastic))
              {
                  ShowUpButton(PlayerPrefs.GetInt("ElasticityCountLookVideoing"));
                  
              }
              break;
            case AttributeEnum.OFFLine:
            if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.OFFLineNum))
             {
                 ShowUpButton(PlayerPrefs.GetInt("OFFLineCountLookVideoing"));

             }
            break;
        }
    }

    //显示辅助方法
    private void ShowUpButton(int _count)
    {
        // A count of 0 means a video may still be watched: the button shows lookVB and the gold
        // number is hidden. Any other count greys it with huiB and disables the Button.
        if (_count == 0)
        {
            //查看视频展示
            butt_image.sprite = lookVB;

            //隐藏值
            showGold_Text.gameObject.SetActive(false);
            
        }
        else
        {
            //当日属性已达上限
            butt_image.sprite = huiB;

            //按钮不可交互
            MyToolsScript.Instance.UISetEnable(typeof(Button), false, upAtt_But);
        }

    }

    /// <summary>
    /// ，要求发明一种可回生的函数
    /// 从1级～100级飞速成长，优先成长，之后成长速度减慢
    /// 含义：让玩家快速产生成就感，之后成长降低，便于减回小数点，数值增长稳定
    // 原理：在100级之前飞速成长，比较陡，之后变缓，但相比1/x函数值要大
    /// </summary>
    /// <returns>The level up gold number.</returns>
    /// <param name="levelNum">Level number.</param>
    public  int GetUpLevelGoldNum(int levelNum)
    {
        // Same curve as AttributeScript: level 3 costs 36, level 99 costs 424 and level 100 costs
        // 430.
        int currentNum = levelNum;

        if (currentNum >= 100)
        {
            return 2 * currentNum + 230;
        }
        else
        {
            return (int)((1 + 0.01 * currentNum) * (2 * currentNum) + 30);
        }

    }
}
