/*
 * Handles the claim button on a task row. Each click checks the task kind on the TaskIDScript two
 * parents up. Line tasks always open the congratulation panel. Daily tasks first need a remaining
 * video count. They then either play a video for the all-done type, open the same panel, or open a
 * separate award page. The choice is passed on through static fields set just before the panel or
 * video starts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Wind.Advertisements.Android;

public class GetTaskAwardButScript : MonoBehaviour
{
    Button getAwardTask;
    public static Action GetEveryDayTask_Action;
    int taskID;
    void Start()
    {
      
        getAwardTask = GetComponent<Button>();
        getAwardTask.onClick.AddListener(GetAwardTaskBUTTON);
        // The ID is cached once here, while the task kind is read fresh on each click.
        // LineOrEveryDayScript sets both right after instantiating the row, which is before this
        // Start runs.
        taskID = transform.parent.parent.GetComponent<TaskIDScript>().ID;
    }
    private void GetAwardTaskBUTTON()
    {
        if (transform.parent.parent.GetComponent<TaskIDScript>().taskKing == JsonDateNameEnum.lineArr)
        {
            LineGetAwardRed();
        }
        else
        {
            EveryGetAwardRed();
        }
    }
    /// <summary>
    /// 领取直红包的操作
    /// </summary>
    private void LineGetAwardRed()
    {
        // These statics are set before the panel is created, because
        // AccomplishRedPackgeScript.Start reads them to choose and show the reward.
        AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.lineTask;
        AccomplishRedPackgeScript.linetaskID = taskID;
        MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
    }
    /// <summary>
    /// 领取每日红包的操作
    /// </summary>
    private void EveryGetAwardRed()
    {
        // With zero or fewer videos left today, every daily claim stops here with a message.
        if (GameControllerScript.ThisTotalVideoNumber <= 0)
        {
            GameControllerScript.ToolMessage_Action("今日广告次数以用完！");
            return;
        }
        if (StaticData.Ins.DailytaskDataAutoData[taskID].tasktype == (int)EveryDayTaskEnum.allEnd)
        {
            AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVodeo;
            AdvertisingGetAwardScript.adv_EveryDayTaskID = taskID;
            // The delegate only holds the follow-up steps: add a countdown to this row's ButtonBG
            // and store the current web time under ButtonTimerTask. Storing it before the video
            // starts makes it ready for whoever invokes it.
            GetEveryDayTask_Action = () =>
            {
                Debug.Log("倒計時开始..................");
                transform.Find("ButtonBG").gameObject.AddComponent<DownTImeButtonScript>();
                PlayerPrefs.SetString("ButtonTimerTask", WEBTimeManagerScript.CurrentTime);
            };
            AdvertisingGetAwardScript.AdvPlayVideo();
        }
        else
        {
            // A picktype of 0 uses the shared congratulation panel. Any other value opens the
            // sign-in style award page, with the ID passed in a static field.
            if (StaticData.Ins.DailytaskDataAutoData[taskID].picktype == 0)
            {
                AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.everyDay;
                AccomplishRedPackgeScript.everyDaytaskID = taskID;
                MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
            }
            else
            {
                EveryDayTaskGetAwardKing.EveryTaskID = taskID;
                Instantiate(Resources.Load<GameObject>("UI/Task/ShowEveryTaskGetAwardSinginPage"));
            }
        }
    }
}
