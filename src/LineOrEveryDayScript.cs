/*
 * Drives the task page, which switches between the line-task list and the daily-task list. Both
 * lists are rebuilt by CreatTaskList inside the scroll view's Content. CreatTaskList is also
 * public, so claim panels can refresh whichever list _king currently selects. RedTaskData supplies
 * the row order by reading saved progress and sorting it, so unclaimed tasks come before those
 * marked claimed with progress 1.3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LineOrEveryDayScript : MonoBehaviour
{
    RedTaskData readTask;
    Transform lineButton_obj;
    Transform evelyDayButton_obj;
    Button line_But;
    Button evelyDay_But;
    Transform contentTaskShowListBG;
    /// <summary>
    /// The list choice persists between calls, so a refresh from outside rebuilds the list that is
    /// currently open.
    /// </summary>
    private TaskKingEnum _king;
    private void Start()
    {
        readTask = new RedTaskData();
        contentTaskShowListBG = GameObject.Find("TaskPageCanvas(Clone)").transform.Find("TaskHomePage/TaskBGImage/Scroll View/Viewport/Content");
        lineButton_obj = transform.Find("LineTaskBut");
        evelyDayButton_obj = transform.Find("EveryDayTaskBut");
        line_But = lineButton_obj.GetComponent<Button>();
        evelyDay_But = evelyDayButton_obj.GetComponent<Button>();
        evelyDay_But.onClick.AddListener(ShowEvelyDayTask);
        line_But.onClick.AddListener(ShowLineTask);
        // The daily list is shown first.
        ShowEvelyDayTask();
    }
    private void ShowLineTask()
    {
        // The content's y is reset to 0 so the new list starts scrolled to the top.
        Vector3 v3 = contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition;
        contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition = new Vector3(v3.x, 0, v3.z);
        MyToolsScript.Instance.GameObjectShowOrHide(false, lineButton_obj.gameObject);
        MyToolsScript.Instance.GameObjectShowOrHide(true, evelyDayButton_obj.gameObject);
        _king = TaskKingEnum.LinTask;
        // This runs before the rows are built.
        GameControllerScript.Instance.LineTaskProgress();
        CreatTaskList();
    }
    private void ShowEvelyDayTask()
    {
        Vector3 v3 = contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition;
        contentTaskShowListBG.GetComponent<RectTransform>().anchoredPosition = new Vector3(v3.x,0,v3.z);
        _king = TaskKingEnum.EveryDayTask;
        CreatTaskList();
    }
    public void CreatTaskList()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
        // and every old row is removed. The old rows still sit in Content until then.
        if(contentTaskShowListBG.childCount != 0)
        {
            for (int i = 0; i < contentTaskShowListBG.childCount; i++)
            {
                Destroy(contentTaskShowListBG.GetChild(i).gameObject);
            }
        }
        if(_king == TaskKingEnum.LinTask)
        {
            // One row is built per static line task. ReadTaskID is called inside the loop, so the
            // saved data is read and sorted again for each row.
            for (int i = 0; i < StaticData.Ins.LinetaskdateDataAutoDate.Count; i++)
            {
                var taskRow = Instantiate(Resources.Load<GameObject>("UI/Task/TaskBGImage"), contentTaskShowListBG);
                var taskId = readTask.ReadTaskID(_king)[i];
                taskRow.GetComponent<TaskIDScript>().ID = taskId;
                taskRow.GetComponent<TaskIDScript>().taskKing = JsonDateNameEnum.lineArr;
            }
        }
        else
        {
            for (int i = 0; i < StaticData.Ins.DailytaskDataAutoData.Count; i++)
            {
                var taskRow = Instantiate(Resources.Load<GameObject>("UI/Task/TaskBGImageBig"), contentTaskShowListBG);
                var taskId = readTask.ReadTaskID(_king)[i];
                taskRow.GetComponent<TaskIDScript>().taskKing = JsonDateNameEnum.evelyDayArr;
                taskRow.GetComponent<TaskIDScript>().ID = taskId;
            }
        }
    }
}
/// <summary>
/// Turns saved task progress into the order in which task IDs are shown.
/// </summary>
public class RedTaskData
{
    public int[] ReadTaskID(TaskKingEnum name)
    {
        var saveData = MyToolsScript.Instance.JsonController.ReadLitJson();
        if (name == TaskKingEnum.LinTask)
        {
            var contentCount = StaticData.Ins.LinetaskdateDataAutoDate.Count;
            int[] whatNowTaskID = new int[contentCount];

            // The saved array must hold at least as many entries as the static table. Otherwise
            // list[i] below throws.
            LineTaskClass[] arr = saveData.lineArr;
            List<LineTaskClass> list = new List<LineTaskClass>();
            for (int i = 0; i < arr.Length; i++)
            {
                list.Add(arr[i]);
            }
            // Unclaimed tasks come first by descending progress, and tasks at 1.3 come last. For
            // example, progress 0.4, 1.3, 0.9 gives 0.9, 0.4, 1.3.
            list.Sort(CompareByProgress);
            for (int i = 0; i < contentCount; i++)
            {
                whatNowTaskID[i] = list[i].id;
            }
            return whatNowTaskID;
        }
        else
        {
            var contentCount = StaticData.Ins.DailytaskDataAutoData.Count;
            int[] whatNowTaskID = new int[contentCount];
            EveryDayTaskClass[] arr = saveData.evelyDayArr;
            List<EveryDayTaskClass> list = new List<EveryDayTaskClass>();
            for (int i = 0; i < arr.Length; i++)
            {
                list.Add(arr[i]);
            }
            // This sorts ascending with claimed tasks first. Reading from the end below reverses
            // it, so 0.5, 1.0, 1.3 sorts to 1.3, 0.5, 1.0 and is shown as 1.0, 0.5, 1.3.
            list.Sort(CompareByProgress);
            for (int i = 0; i < contentCount; i++)
            {
                whatNowTaskID[i] = list[list.Count - 1 - i].id;
            }
            return whatNowTaskID;
        }
    }
    /// <summary>
    /// A negative result puts task1 earlier. The exact float match against 1.3 works because a
    /// claim saves exactly 1.3f.
    /// </summary>
    public int CompareByProgress(LineTaskClass task1, LineTaskClass task2)
    {

        if (task1.progress == 1.3f && task2.progress == 1.3f)
        {
            return 0;
        }
        else if (task1.progress == 1.3f && task2.progress != 1.3f)
        {
            return 1;
        }
        else if (task1.progress != 1.3f && task2.progress == 1.3f)
        {
            return -1;
        }
        else if (task1.progress > task2.progress)
        {
            return -1;
        }
        else
        {
            // Equal unclaimed progress is a tie.
            return task1.progress == task2.progress ? 0 : 1;
        }

    }
    public int CompareByProgress(EveryDayTaskClass task1, EveryDayTaskClass task2)
    {
        // Anything at or above 1.25, including the claimed value 1.3, maps to -1, below any real
        // progress.
        var v1 = task1.progress >= 1.25 ? -1d : task1.progress;
        var v2 = task2.progress >= 1.25 ? -1d : task2.progress;

        // Equal values are a tie.
        if (v1 < v2)
        {
            return -1;
        }
        else
        {
            return v1 == v2 ? 0 : 1;
        }

    }
}
