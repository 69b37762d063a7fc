/*
 * Download-task page with a daily remaining count and a button that has two states. While the
 * PlayerPrefs Count is 0, the button shows StarUI and a click starts a download task through
 * DownLoadTaskTool. Otherwise it shows GetAward, and a click sends statistics, grants 1000
 * red-package coins with a reward popup, uses one of today's tasks and resets Count to 0.
 * RefreShowText_Loading lets other code redraw the count and the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading_TaskPage_Script : MonoBehaviour
{
    public Button startLoading_Button;
    
    public Button back_Button;

    public Text showNum;

    public Sprite GetAward;

    public Sprite StarUI;
    
    public static System.Action RefreShowText_Loading;


    void Start()
    {
        
        startLoading_Button.transform.GetComponent<Image>().sprite = Count == 0 ? StarUI : GetAward;
        startLoading_Button.onClick.AddListener(StartLoading);
         
        back_Button.onClick.AddListener(Back);


        RefreShowText_Loading = () =>
        {
            showNum.text = "今日剩余: " + Task_Today_LoadingAppNum.ToString()+"次";;
            startLoading_Button.transform.GetComponent<Image>().sprite  = Count == 0 ? StarUI : GetAward;
        } ;
        RefreShowText_Loading.Invoke();
    }

    public void StartLoading()
    {
        if (Count == 0) 
        {
         
            AdManager.Get.OnClickDownLoadTask = 1;
            DownLoadTaskTool.Get.StartTask();
            return;
        }
       
        
        // An AvdID of 0 records DownLoadCSJTaskNum and any other value records DownLoadYLBTaskNum,
        // before the general DownLoadTaskNum event.
        if (AdManager.Get.AvdID == 0)
        {
                StatisticsManager.Get.SetEventId(StatisticsConfig.EventId.DownLoadCSJTaskNum);
                StatisticsManager.Get.SendEvent();
        }
        else
        {
            StatisticsManager.Get.SetEventId(StatisticsConfig.EventId.DownLoadYLBTaskNum);
            StatisticsManager.Get.SendEvent();
        }
        
        
        GameObject  canvas = Instantiate(Resources.Load<GameObject>(
            "UI/Task/ShowGetAwardSinginPage"));

        StatisticsManager.Get.SendEvent(StatisticsConfig.EventId.DownLoadTaskNum);
        
        // Uses one of today's tasks, so 5 becomes 4 on the first reward.
        Task_Today_LoadingAppNum -= 1;

        ShowGetAwardScript showGetAward_Script =  canvas.GetComponent<ShowGetAwardScript>();
        showGetAward_Script.count = 1 ;
        showGetAward_Script.awardNumber = 1000;
        GameControllerScript.Instance.RedPackgeNum+= 1000;
        // Resetting Count returns the button to StarUI, so the next click starts a new task
        // instead of paying again.
        Count = 0;
        
        showNum.text = "今日剩余: " + Task_Today_LoadingAppNum.ToString()+"次";
        startLoading_Button.transform.GetComponent<Image>().sprite  = Count == 0 ? StarUI : GetAward;
       
    }
    
    public void Back()
    {
        Destroy(transform.parent.gameObject);

    }
    
    public static int Task_Today_LoadingAppNum
    {
        get
        {
            if (!PlayerPrefs.HasKey("LoadingApp_Task"))
            {
                // Defaults to 5 tasks the first time it is read.
                PlayerPrefs.SetInt("LoadingApp_Task",5);
            }
            return PlayerPrefs.GetInt("LoadingApp_Task");
        }
        set { PlayerPrefs.SetInt("LoadingApp_Task",value);

        }
    }
    
     /// <summary>
     /// A non-zero Count switches the button to the reward path; this file only ever sets it back
     /// to 0.
     /// </summary>
     public      int Count
    {
        get
        {
            if (!PlayerPrefs.HasKey("count_ssdsd"))
            {
                PlayerPrefs.SetInt("count_ssdsd",0);
            }
            return PlayerPrefs.GetInt("count_ssdsd");
        }
        
        set
        {
            PlayerPrefs.SetInt("count_ssdsd",value);
        }
    }
}
