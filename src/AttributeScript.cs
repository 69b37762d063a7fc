/*
 * Drives the attribute-upgrade tab bar. Four buttons pick force, speed, elasticity or offline
 * gold, and each click restyles the buttons through SelectedSprite and rebuilds one detail panel
 * through CreatAtt. CreatAtt replaces the ShowAttributImage prefab, tags it with the chosen
 * AttributeEnum through KingAttriScript, and fills its level, price and bonus texts from the
 * GameControllerScript levels. The price it stores in the public goldNum is what UpAttributeScript
 * compares the player's gold against, so that field reflects the panel built last. Start must wire
 * the listeners and allocate the sprite array before the first SelectedSprite call.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributeScript : MonoBehaviour {

  //属性展示
  public  static int currentShuXin = 1;

  /// <summary>
  /// Hint hand; the three stat handlers show it exactly when that tab's child marker image is
  /// enabled, and OffLineButton always hides it.
  /// </summary>
  public GameObject hand_ZhiYin; 

  public Transform force_But;
  public Transform speed_But;
  public Transform elasticity_But;
  public Transform offline_But;

  public Sprite force_Sprite_select;
  public Sprite speed_Sprite_select;
  public Sprite elasticity_Sprite_select;
  public Sprite offline_Sprite_select;

  public Sprite force_Sprite_Not;
  public Sprite speed_Sprite_Not;
  public Sprite elasticity_Sprite_Not;
  public Sprite offline_Sprite_Not;

  private GameObject attributShow;   

 //图片精灵数组
  private Sprite[] SelectSprite_Arr;

  /// <summary>
  /// Upgrade price for the panel shown last, written by CreatAtt from GetUpLevelGoldNum.
  /// </summary>
  public   int goldNum;  //金币数量

  private  float SumNum; //总值

  // Use this for initialization
  void Start () {
        //添加监听
        force_But.GetComponent<Button>().onClick.AddListener(FaceButton);
        speed_But.GetComponent<Button>().onClick.AddListener(SpeedButton);
        elasticity_But.GetComponent<Button>().onClick.AddListener(ElasticityButton);
        offline_But.GetComponent<Button>().onClick.AddListener(OffLineButton);

        // Allocated once with one slot per tab; SelectedSprite overwrites all four slots on every
        // call, so the array is reused.
        if (SelectSprite_Arr == null)
            SelectSprite_Arr = new Sprite[4];

       //默认力量选择
        SelectedSprite(AttributeEnum.Force);

        // Runs FaceButton 0.1 s later, which builds the force panel and may show the hint; the
        // SelectedSprite call just before only sets the button images.
        Invoke("FaceButton",0.1f);

   
	}

    private void FaceButton()
    {
        // The hint is touched only on levels 3 to 30; outside that range hand_ZhiYin keeps its
        // current state.
        if (GameControllerScript.Instance.LevelNum > 2 && GameControllerScript.Instance.LevelNum<=30)
        {
            // hand_ZhiYin becomes active exactly when the Image on ForceBut/F is enabled.
            hand_ZhiYin.SetActive(transform.Find("ForceBut/F").GetComponent<Image>().enabled);
            //判断当前关卡是否使用过力量按钮

        }
        //设置默认参数
        currentShuXin = 1;
        //设置选择按钮图片

        SelectedSprite(AttributeEnum.Force);
        //创建力量

        CreatAtt(AttributeEnum.Force,gameObject);
    }

    private void SpeedButton()
    {
        // Levels 2 to 30 inclusive; the hint mirrors whether the Image on SpeedBut/S is enabled.
        if (GameControllerScript.Instance.LevelNum >= 2 && GameControllerScript.Instance.LevelNum <= 30)
        {
            hand_ZhiYin.SetActive(transform.Find("SpeedBut/S").GetComponent<Image>().enabled);
        }

        currentShuXin = 2;

        SelectedSprite(AttributeEnum.Speed);
        //创建速度

        CreatAtt(AttributeEnum.Speed, gameObject);

        
    }

    private void ElasticityButton()
    {

        if (GameControllerScript.Instance.LevelNum >= 2 && GameControllerScript.Instance.LevelNum <= 30)
        {
            hand_ZhiYin.SetActive(transform.Find("ElasticityBut/E").GetComponent<Image>().enabled);
        }

        currentShuXin = 3;
        SelectedSprite(AttributeEnum.Elasticity);
        //弹力创建
        CreatAtt(AttributeEnum.Elasticity, gameObject);
    }

    /// <summary>
    /// No level check, so the hint is hidden for the offline tab on every level.
    /// </summary>
    private void OffLineButton()
    {
        hand_ZhiYin.SetActive(false);

        SelectedSprite(AttributeEnum.OFFLine);
        CreatAtt(AttributeEnum.OFFLine, gameObject);
    }


    //设置点击后的图片
    private void SelectedSprite(AttributeEnum att)
    {
 
        // All four slots are reset to the unselected sprite first, so only the slot the switch
        // sets afterwards shows as selected; without this a previous selection would stay lit.
        SelectSprite_Arr[0] = force_Sprite_Not;
        SelectSprite_Arr[1] = speed_Sprite_Not; 
        SelectSprite_Arr[2] = elasticity_Sprite_Not;
        SelectSprite_Arr[3] = offline_Sprite_Not;

   
      switch (att)
      {
          case AttributeEnum.Force:
              SelectSprite_Arr[0]  =  force_Sprite_select;
              break;
          case AttributeEnum.Speed:
              SelectSprite_Arr[1]  =  speed_Sprite_select;
              break;
          case AttributeEnum.Elasticity:
              SelectSprite_Arr[2]  =  elasticity_Sprite_select;
              break;

          case AttributeEnum.OFFLine:
              SelectSprite_Arr[3]  =  offline_Sprite_select;
              break;
          default:
              break;
      }

      // Slot order 0 to 3 matches the order of the four button transforms passed here.
      MyToolsScript.Instance.UIImageSetSprite(SelectSprite_Arr, force_But , speed_But , elasticity_But , offline_But);
                   
   }

   //创建属性Prefeb
    public virtual void CreatAtt(AttributeEnum _attKing , GameObject parent)
   {
       SumNum = 0;

       //创建Prefeb

       if (attributShow == null)
       {
           // The first call creates the panel; later calls Destroy the old one and create a fresh
           // one under parent, so each click yields one panel tagged with the new attribute.
           attributShow = MyToolsScript.Instance.CreatUGUI(parent, "UI/GameSceneUI/ShowAttributImage", Vector3.zero);
       }
       else
       {
           // Unity's Destroy takes effect at the end of the frame, but the field is reassigned at
           // once, so the code below only touches the new panel.
           Destroy(attributShow);

           attributShow = MyToolsScript.Instance.CreatUGUI(parent,"UI/GameSceneUI/ShowAttributImage", Vector3.zero); 
       }

       //属性对应值

       attributShow.transform.GetComponent<KingAttriScript>().AttKing = _attKing;

       // addNum is the displayed bonus percentage, ten points per level in every case, so level 3
       // shows 30%.
       int addNum;

       switch (_attKing)
       {
           //力量
           case AttributeEnum.Force:

                // The price comes from the current level before any upgrade; at level 3 it is 36
                // gold.
                int ForceNum = GameControllerScript.Instance.Force;

                //取得当前角色属性需要的金币

                goldNum = GetUpLevelGoldNum(ForceNum);

                addNum = ForceNum * 10; //力量每级增加的量

                //赋值
                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text                = "力量(" +  ForceNum.ToString() +  "级)";
              
                //属性描述
                attributShow.transform.Find("Text").GetComponent<Text>().text   ="踢球力量增加"+ addNum.ToString() + "%";
               
               break;

            case AttributeEnum.Speed:

                //加首次提示按钮标签

               
                if (PlayerPrefs.GetInt("OurerXinShouZhiYincount") == 6)
                {
                    // At tutorial counter 6, SpeedBut gets a Canvas and a GraphicRaycaster. The
                    // Canvas that GetComponent finds is set to override sorting at order 0 before
                    // OurerXinShou is called. At counter 5, UpAttributeScript gives the same
                    // button order 11.
                    transform.Find("SpeedBut").gameObject.AddComponent<Canvas>();
                    transform.Find("SpeedBut").gameObject.AddComponent<GraphicRaycaster>();

                    transform.Find("SpeedBut").GetComponent<Canvas>().overrideSorting = true;
                    transform.Find("SpeedBut").GetComponent<Canvas>().sortingOrder    = 0;

                    OurerXinShouZhiYin.OurerXinShou();
                }

                  //速度
                

                int SpeedNum   = GameControllerScript.Instance.Speed;


                //取得当前角色属性需要的金币

                goldNum = GetUpLevelGoldNum(SpeedNum);

                addNum = SpeedNum * 10; //速度每级增加的量


                //赋值
                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text                = "速度(" +  SpeedNum.ToString() + "级)";

                //属性描述
                attributShow.transform.Find("Text").GetComponent<Text>().text   = "踢球速度增加" + addNum.ToString() + "%";
                    break;
           case AttributeEnum.Elasticity:

                //弹力
                int ElasticNum = GameControllerScript.Instance.Elastic;

                goldNum = GetUpLevelGoldNum(ElasticNum);

                addNum = ElasticNum * 10; //弹力每级增加的量

                //赋值
                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text                = "弹力(" + ElasticNum.ToString() + "级)";

                //属性描述
                attributShow.transform.Find("Text").GetComponent<Text>().text = "踢球弹力增加" + addNum.ToString() + "%";
               break;

            // Offline gold uses the same price curve and the same ten percent per level as the
            // three kick stats.
            case AttributeEnum.OFFLine:

                //离线金币
                int OffLineNum = GameControllerScript.Instance.OFFLineNum;

                goldNum = GetUpLevelGoldNum(OffLineNum);

                addNum = OffLineNum * 10; //离线每级增加的量

                //赋值
                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text                = "离线(" + OffLineNum.ToString() + "级)";

                //属性描述
                attributShow.transform.Find("Text").GetComponent<Text>().text = "离线金币增加" + addNum.ToString() + "%";

                break;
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
    public int GetUpLevelGoldNum(int levelNum)
    {
        int currentNum = levelNum;

        // At 100 and above the price grows linearly by 2 per level: level 100 costs 430 and level
        // 150 costs 530.
        if (currentNum >= 100)
        {
            return 2 * currentNum + 230;
        }
        else
        {
            // Below 100 the price is 2n(1 + n/100) + 30, computed in double and truncated. Level
            // 10 gives 22 + 30 = 52, level 99 gives 424.02 truncated to 424, and level 0 gives 30.
            return (int)((1 + 0.01 * currentNum) * (2 * currentNum) + 30);         
        }
    }

}
