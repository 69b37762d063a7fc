/*
 * Sends the player to where a task can be done. Line tasks and class-type daily tasks trigger the
 * home button's football action. Other daily types open the sign-in canvas or the lucky wheel
 * canvas, or play an ad video.
 */
using UnityEngine;
using UnityEngine.UI;
using Wind.Advertisements.Android;

public class GoAccomplishTaskScript :MonoBehaviour
{
    Button goAccomplish;
    void Start()
    {
        goAccomplish = transform.GetComponent<Button>();
        goAccomplish.onClick.AddListener(ButGoToAccomplish);
    }
    private void ButGoToAccomplish()
    {
        if (transform.parent.parent.GetComponent<TaskIDScript>().taskKing == JsonDateNameEnum.lineArr)
        {
            GameObject.Find("GameSceneCanvas/GameButControllBGImage").GetComponent<HomeButtonScript>().FootBallBut();
        }
        else
        {
            var id = transform.parent.parent.GetComponent<TaskIDScript>().ID;
            // The row's daily task type picks the destination. Types not listed here make the
            // click do nothing.
            switch (StaticData.Ins.DailytaskDataAutoData[id].tasktype)
            {
                case (int)EveryDayTaskEnum.classType:
                    GameObject.Find("GameSceneCanvas/GameButControllBGImage").GetComponent<HomeButtonScript>().FootBallBut();
                    break;
                case (int)EveryDayTaskEnum.openDouble:
                    MyToolsScript.Instance.CreatUGUI(UINameEnum.SinginCanvas);
                    break;
                case (int)EveryDayTaskEnum.equipProgress:
                    MyToolsScript.Instance.CreatUGUI(UINameEnum.LuckTurntableCanvas);
                    break;
                case (int)EveryDayTaskEnum.andEnd:
                    // The video kind is set before AdvPlayVideo so the video handler sees why the
                    // video was started.
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVideoNum;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                    break;
                default:
                    break;
            }
        }
    }
}
