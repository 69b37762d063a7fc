using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One task row. ID and taskKing have to be set before Start runs, because they pick the config row
/// and decide whether this is a level task or a daily task.
/// </summary>
public class TaskIDScript : MonoBehaviour
{
    private EveryDayTaskClass[] everyTask;

    private LineTaskClass[] lineTask;

    public GameObject gotoAccomplishTask;
    public GameObject getTaskAward;
    public GameObject UpGetAward;
    public int ID { get; set; }

    public JsonDateNameEnum taskKing { get; set; }
    void Start()
    {
        RefreshTask();    
    }

    /// <summary>
    /// Re-reads the saved task state on every call, so it can be called again after a claim to
    /// update the row.
    /// </summary>
    public void RefreshTask()
    {
        everyTask = MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr;
        lineTask = MyToolsScript.Instance.JsonController.ReadLitJson().lineArr;

        if (taskKing == JsonDateNameEnum.lineArr)
        {
            //每日成就--关卡
            var line_Level = StaticData.Ins.LinetaskdateDataAutoDate[ID].level;

            // Levels cleared is LevelNum minus one, capped at the target. E.g. LevelNum 8 with a
            // target of 5 shows 5/5.
            var lineLevel = GameControllerScript.Instance.LevelNum - 1;
            if (lineLevel > line_Level)
                lineLevel = line_Level;
            transform.Find("TaskIntroText").GetComponent<Text>().text = "通关第" + StaticData.Ins.LinetaskdateDataAutoDate[ID].level.ToString() + "关";
            transform.Find("TaskProgressNumText").GetComponent<Text>().text = lineLevel + "/" + line_Level.ToString();
            // Fill fraction is progress divided by target. E.g. 3 of 5 gives 0.6. A target of 0
            // gives infinity or NaN.
            var lineLevels = (float)1 / line_Level * lineLevel;

            // Every saved entry with a matching ID sets the buttons. If there are duplicates, the
            // last one wins.
            for (int i = 0; i < lineTask.Length; i++)
            {
                if (lineTask[i].id == ID)
                {
                    ShowButtonKing(lineTask[i].progress);
                }
            }

            transform.Find("ProgressBGImage/ProgressImage").GetComponent<Image>().fillAmount = lineLevels;
            transform.Find("GetGoldButtonBGImage/ShowGoldImage/GlodNumText").GetComponent<Text>().text = StaticData.Ins.LinetaskdateDataAutoDate[ID].glod.ToString();
        }
        else
        {
            //每日任务
            var lineLevel = StaticData.Ins.DailytaskDataAutoData[ID].level;

            // Stays 0 for a tasktype outside 0 to 4, so the row shows 0/target with the previous
            // intro text.
            int i_accomplishNum = 0;

            switch (StaticData.Ins.DailytaskDataAutoData[ID].tasktype)
            {
                case 0:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日累计通过" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "关";

                    i_accomplishNum = GameControllerScript.Instance.OnDayAccomplishLevel;

                    if (i_accomplishNum > lineLevel)
                        i_accomplishNum = lineLevel;

                    break;

                case 1:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日签到" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";

                    i_accomplishNum = GameControllerScript.Instance.OnDayWeatherSingin;

                    if (i_accomplishNum > lineLevel)
                        i_accomplishNum = lineLevel;

                    break;

                case 2:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日大转盘" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";

                    i_accomplishNum = GameControllerScript.Instance.OnDayLuckyNum;

                    if (i_accomplishNum > lineLevel)
                        i_accomplishNum = lineLevel;
                    break;

                case 3:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日累计看视频" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";

                    i_accomplishNum = GameControllerScript.Instance.OnDayLookVideNum;

                    if (i_accomplishNum > lineLevel)
                        i_accomplishNum = lineLevel;
                    break;

                case 4:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日看视频" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";
                    // Only the "watch video" task type turns on the extra "Text" child.
                    transform.Find("Text").gameObject.SetActive(true);
                    i_accomplishNum = GameControllerScript.Instance.OnDayButtonLookVideo;

                    if (i_accomplishNum > lineLevel)
                        i_accomplishNum = lineLevel;
                    break;
            }


            transform.Find("TaskProgressNumText").GetComponent<Text>().text = i_accomplishNum.ToString() + "/" + lineLevel.ToString();
            // Same fraction as the level branch. The count is capped above, so the fill never goes
            // past 1.
            var everydayTask = (float)1 / lineLevel * i_accomplishNum;

            for (int i = 0; i < everyTask.Length; i++)
            {
                if (everyTask[i].id == ID)
                {
                    ShowButtonKing(everyTask[i].progress);
                }
            }

            transform.Find("ProgressBGImage/ProgressImage").GetComponent<Image>().fillAmount = everydayTask;
            transform.Find("GetGoldButtonBGImage/ShowGoldImage/GlodNumText").GetComponent<Text>().text = StaticData.Ins.DailytaskDataAutoData[ID].gold.ToString();
        }
    }

    /// <summary>
    /// Progress codes: below 1 shows "go", 1 up to 1.2 shows "claim", and 1.25 or more shows the
    /// claimed state. A value from 1.2 up to 1.25 changes no buttons.
    /// </summary>
    private void ShowButtonKing(double progress)
    {
        if (progress >= 1 && progress < 1.2f)
        {
            gotoAccomplishTask.gameObject.SetActive(false);
            getTaskAward.gameObject.SetActive(true);
            UpGetAward.gameObject.SetActive(false);
        }

        if (progress < 1)
        {
            gotoAccomplishTask.gameObject.SetActive(true);
            getTaskAward.gameObject.SetActive(false);
            UpGetAward.gameObject.SetActive(false);
        }

        if (progress >= 1.25)
        {
            gotoAccomplishTask.gameObject.SetActive(false);
            getTaskAward.gameObject.SetActive(false);
            UpGetAward.gameObject.SetActive(true);
        }
    }
}
