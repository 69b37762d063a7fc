/*
 * Runs the three-tab home bar: the football tab closes any open task or message page, while the
 * task and message tabs each create their page canvas and destroy the other page. Each handler
 * first refuses while a ball is in flight, showing a toast. It also returns silently during the
 * level-6 state tested against WXMenagerScript.WXToken. task_ui and myMessage_ui hold the open
 * pages, so each tab creates at most one page until it is destroyed. SetButSprite restyles all
 * three buttons to mark the active tab.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 主页按钮脚本 ---- TodayTaskPage  -- MyMessagePage -- BulbasaurFootBallCanvas
/// </summary>
public class HomeButtonScript : MonoBehaviour {
    public Transform footBall;
    public Transform taskPage;
    public Transform myMessagePage;

    //更换按钮图片
    public Sprite   footBall_Sprite;
    public Sprite   task_Sprite;
    public Sprite   myMessage_Sprite;

    //未选中图片
    public Sprite footBall_Sprite_Not;
    public Sprite task_Sprite_Not;
    public Sprite myMessage_Sprite_Not;


    private GameObject  task_ui;
    private GameObject  myMessage_ui;

    //位置
    private Sprite[] sprite_Arr;

    /// <summary>
    /// Array length, one sprite per tab button passed to UIImageSetSprite.
    /// </summary>
    private int spriteNum = 3;

    private enum HomeButtonEnum
    {
        FOOBALL,
        TASK,
        MYMENSSAGE
    }
    // Use this for initialization
    void Start () {
        SetButSprite(               HomeButtonEnum.FOOBALL);

        footBall.transform.GetComponent<Button>().onClick.AddListener(FootBallBut);
        taskPage.transform.GetComponent<Button>().onClick.AddListener(TaskBut);
        myMessagePage.transform.GetComponent<Button>().onClick.AddListener(MyMessageBut);

    }

   public  void FootBallBut()
    {
        if (GameControllerScript.Instance.FootBallMove)
        {
            // While FootBallMove is true every tab is blocked until the level is settled.
            GameControllerScript.ToolMessage_Action("请先结算本关!");
            return;
        }

        // All three conditions must hold to block; the same check guards TaskBut and MyMessageBut.
        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount==1 && WXMenagerScript.WXToken == "00000")
        {
            //等待微信登录完成线程
            return;
        }


        // With no page open it returns before restyling the buttons.
        if (myMessage_ui == null && task_ui    == null)
            return;

        SetButSprite(HomeButtonEnum.FOOBALL);

        if(myMessage_ui!=null)
        Destroy(myMessage_ui);

        if(task_ui!=null)
        Destroy(task_ui);              // 销毁 UI 界面
    }


    private GameObject tempCanvasZanShiweikaitong;

    private void TaskBut()
    {
        if (GameControllerScript.Instance.FootBallMove)
        {
            GameControllerScript.ToolMessage_Action("请先结算本关!");
            return;
        }

        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXToken == "00000")
        {
            //等待微信登录完成线程
            return;
        }

        // Clicking the already open tab does nothing, so the page is never duplicated.
        if (task_ui != null)
            return;

        SetButSprite(HomeButtonEnum.TASK);

        // Only the other page is destroyed; the football tab has no page of its own.
        if (myMessage_ui != null)
            Destroy(myMessage_ui);

        //创建UI Prefeb
        task_ui = MyToolsScript.Instance.CreatUGUI(UINameEnum.TaskPageCanvas);
    }

    public void MyMessageBut()
    {
        if (GameControllerScript.Instance.FootBallMove)
        {
            GameControllerScript.ToolMessage_Action("请先结算本关!");
            return;
        }

        if (GameControllerScript.Instance.LevelNum == 6 && GameControllerScript.CreatRedPackageGetMoneyCount == 1 && WXMenagerScript.WXToken == "00000")
        {
            //等待微信登录完成线程
            return;
        }

        if (myMessage_ui != null)
            return;

        SetButSprite(HomeButtonEnum.MYMENSSAGE);

        if (task_ui != null)
            Destroy(task_ui);

        //创建UI Prefeb
        myMessage_ui = MyToolsScript.Instance.CreatUGUI(UINameEnum.MyMessagePageCanvas);
    }

    //按钮更换图片
    private void SetButSprite(HomeButtonEnum _butName)
    {
        if(sprite_Arr==null)
        sprite_Arr = new Sprite[spriteNum];

        // The switch assigns the same three slots on each pass, so the result is the selected
        // tab's sprite in its slot and the unselected sprites elsewhere.
        for (int i = 0; i < sprite_Arr.Length; i++)
        {
            switch (_butName)
            {
                case HomeButtonEnum.FOOBALL:

                    sprite_Arr[0] = footBall_Sprite;
                    sprite_Arr[1] = task_Sprite_Not;
                    sprite_Arr[2] = myMessage_Sprite_Not;

                    break;

                case HomeButtonEnum.TASK:

                    sprite_Arr[0] = footBall_Sprite_Not;
                    sprite_Arr[1] = task_Sprite;
                    sprite_Arr[2] = myMessage_Sprite_Not;

                    break;


                case HomeButtonEnum.MYMENSSAGE:

                    sprite_Arr[0] = footBall_Sprite_Not;
                    sprite_Arr[1] = task_Sprite_Not;
                    sprite_Arr[2] = myMessage_Sprite;

                    break;
            }
        }

        // Slots 0, 1 and 2 match footBall, taskPage and myMessagePage in argument order.
        MyToolsScript.Instance.UIImageSetSprite(sprite_Arr, footBall, taskPage, myMessagePage);
    }

}
