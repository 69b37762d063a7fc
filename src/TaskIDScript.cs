/*
 * Fills one row of the task list. The owner sets ID and taskKing, and RefreshTask then builds the
 * row. It reads saved task progress from the JSON store and row data from StaticData. It writes
 * the intro text, a progress counter and bar and the gold reward, and picks which of three buttons
 * to show. lineArr rows are level milestones measured against cleared levels; every other kind is
 * a daily task whose counter depends on tasktype. Calling RefreshTask again redraws the row.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TaskIDScript : MonoBehaviour
{
    /// <summary>
    /// Saved progress records, reloaded on each refresh and matched to this row by id.
    /// </summary>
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

    public void RefreshTask()
    {
        everyTask = MyToolsScript.Instance.JsonController.ReadLitJson().evelyDayArr;
        lineTask = MyToolsScript.Instance.JsonController.ReadLitJson().lineArr;

        if (taskKing == JsonDateNameEnum.lineArr)
        {
            //每日成就--关卡
            var targetLevel = StaticData.Ins.LinetaskdateDataAutoDate[ID].level;

            // LevelNum counts the level being played, so cleared levels are one less, capped at
            // the target, e.g. LevelNum 8 with target 5 → 7 → 5, shown as 5/5.
            var clearedLevels = GameControllerScript.Instance.LevelNum - 1;
            if (clearedLevels > targetLevel)
                clearedLevels = targetLevel;
            transform.Find("TaskIntroText").GetComponent<Text>().text = "通关第" + StaticData.Ins.LinetaskdateDataAutoDate[ID].level.ToString() + "关";
            transform.Find("TaskProgressNumText").GetComponent<Text>().text = clearedLevels + "/" + targetLevel.ToString();
            // After the cap the fill stays within 0..1, e.g. 3 cleared of 5 → 0.2 × 3 = 0.6.
            var progressFill = 1f / targetLevel * clearedLevels;

            // Each matching record calls ShowButtonKing, so with duplicates the last one decides.
            // With no match, the buttons keep their prefab state.
            for (int i = 0; i < lineTask.Length; i++)
            {
                if (lineTask[i].id == ID)
                {
                    ShowButtonKing(lineTask[i].progress);
                }
            }

            transform.Find("ProgressBGImage/ProgressImage").GetComponent<Image>().fillAmount = progressFill;
            transform.Find("GetGoldButtonBGImage/ShowGoldImage/GlodNumText").GetComponent<Text>().text = StaticData.Ins.LinetaskdateDataAutoDate[ID].glod.ToString();
        }
        else
        {
            //每日任务
            var target = StaticData.Ins.DailytaskDataAutoData[ID].level;

            // Stays 0 for a tasktype that matches no case, so such a row shows 0/target.
            int i_accomplishNum = 0;

            switch (StaticData.Ins.DailytaskDataAutoData[ID].tasktype)
            {
                case (int)EveryDayTaskEnum.classType:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日累计通过" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "关";

                    i_accomplishNum = GameControllerScript.Instance.OnDayAccomplishLevel;

                    if (i_accomplishNum > target)
                        i_accomplishNum = target;

                    break;

                case (int)EveryDayTaskEnum.openDouble:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日签到" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";

                    i_accomplishNum = GameControllerScript.Instance.OnDayWeatherSingin;

                    if (i_accomplishNum > target)
                        i_accomplishNum = target;

                    break;

                case (int)EveryDayTaskEnum.equipProgress:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日大转盘" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";

                    i_accomplishNum = GameControllerScript.Instance.OnDayLuckyNum;

                    if (i_accomplishNum > target)
                        i_accomplishNum = target;
                    break;

                case (int)EveryDayTaskEnum.andEnd:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日累计看视频" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";

                    i_accomplishNum = GameControllerScript.Instance.OnDayLookVideNum;

                    if (i_accomplishNum > target)
                        i_accomplishNum = target;
                    break;

                // This type also reveals the extra Text child. Its count comes from
                // OnDayButtonLookVideo, not the OnDayLookVideNum counter that andEnd uses.
                case (int)EveryDayTaskEnum.allEnd:
                    transform.Find("TaskIntroText").GetComponent<Text>().text = "今日看视频" + StaticData.Ins.DailytaskDataAutoData[ID].level.ToString() + "次";
                    transform.Find("Text").gameObject.SetActive(true);
                    i_accomplishNum = GameControllerScript.Instance.OnDayButtonLookVideo;

                    if (i_accomplishNum > target)
                        i_accomplishNum = target;
                    break;
            }


            transform.Find("TaskProgressNumText").GetComponent<Text>().text = i_accomplishNum.ToString() + "/" + target.ToString();
            // Same capped ratio as the level branch, e.g. 2 of 4 → 0.5.
            var progressFill = 1f / target * i_accomplishNum;

            for (int i = 0; i < everyTask.Length; i++)
            {
                if (everyTask[i].id == ID)
                {
                    ShowButtonKing(everyTask[i].progress);
                }
            }

            transform.Find("ProgressBGImage/ProgressImage").GetComponent<Image>().fillAmount = progressFill;
            transform.Find("GetGoldButtonBGImage/ShowGoldImage/GlodNumText").GetComponent<Text>().text = StaticData.Ins.DailytaskDataAutoData[ID].gold.ToString();
        }
    }

    /// <summary>
    /// Picks a button from the saved progress band. Below 1 shows the go-do button, 1 up to 1.2 the
    /// claim button, and 1.25 or more the upgraded-claim button. Values from 1.2 up to just under
    /// 1.25 match no branch and leave the buttons unchanged.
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
