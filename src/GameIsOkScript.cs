/*
 * Starts a level when this element is clicked. It logs the level start for statistics, may run the
 * newcomer guide, tells the pointer to begin play, shows the blocking image and uses up one of
 * today's attempts.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GameIsOkScript:MonoBehaviour,IPointerClickHandler
{
    public Image zhedang;

    PointerMoveScript pointer_Script;
    void Start()
    {
        var pointer_Obj = GameObject.Find("DirectionBoard/Pointer");
        pointer_Script = GameObject.Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>();
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        var count = 0;
        if (pointer_Script != null && count == 0)
        {
            //统计
            UnityDoDesSingle<StatisticsManager>.Get.StartLevel(GameControllerScript.Instance.LevelNum);
            // The guide runs only while the saved guide count is at most 7 and the level is below
            // 2. A missing key reads as 0.
            if (PlayerPrefs.GetInt("OurerXinShouZhiYincount") <= 7&& GameControllerScript.Instance.LevelNum<2)
            {
                OurerXinShouZhiYin.OurerXinShou();
            }
            pointer_Script.PlayGame();
            zhedang.enabled = true;
            // Goes through the PlayerPrefs-backed property in PlayGameUIScript, so a stored 60
            // becomes 59.
            PlayGameUIScript.Level_TodayMaxNum--;
            count++;
        }
    }
}
