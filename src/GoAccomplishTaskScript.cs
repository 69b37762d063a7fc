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
        // Line tasks always lead to play, whatever their type.
        if (transform.parent.parent.GetComponent<TaskIDScript>().taskKing == JsonDateNameEnum.lineArr)
        {
            GameObject.Find("GameSceneCanvas/GameButControllBGImage").GetComponent<HomeButtonScript>().FootBallBut();
        }
        else
        {
            var id = transform.parent.parent.GetComponent<TaskIDScript>().ID;
            // Type 0 goes to play, 1 to sign-in, 2 to the wheel, 3 plays a video; other types do
            // nothing.
            switch (StaticData.Ins.DailytaskDataAutoData[id].tasktype)
            {
                case 0:
                    GameObject.Find("GameSceneCanvas/GameButControllBGImage").GetComponent<HomeButtonScript>().FootBallBut();
                    break;
                case 1:
                    MyToolsScript.Instance.CreatUGUI(UINameEnum.SinginCanvas);
                    break;
                case 2:
                    MyToolsScript.Instance.CreatUGUI(UINameEnum.LuckTurntableCanvas);
                    break;
                case 3:
                    AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.LookVideoNum;
                    AdvertisingGetAwardScript.AdvPlayVideo();
                    break;
                default:
                    break;
            }
        }
    }
}
