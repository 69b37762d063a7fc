/*
 * Handles the click that opens a level. It refuses when today's attempts are used up, may run the
 * newcomer guide, ignores the click while the ball is moving, and otherwise slides the game UI and
 * hides this button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PlayGameUIScript:MonoBehaviour,IPointerClickHandler
{
    PointerMoveScript pointer_Script;
    /// <summary>
    /// Today's attempt count is kept in PlayerPrefs, and a missing key is created with 60.
    /// GameIsOkScript takes one off per started level.
    /// </summary>
    public static int Level_TodayMaxNum
    {
        get
        {
            if (!PlayerPrefs.HasKey("Level_TodayMaxNum"))
            {
                PlayerPrefs.SetInt("Level_TodayMaxNum", 60);
            }
            return PlayerPrefs.GetInt("Level_TodayMaxNum");
        }
        set
        {
            PlayerPrefs.SetInt("Level_TodayMaxNum", value);
        }
    }
    public GameObject obj;
    void Start()
    {
        // Level 1 skips this start-time object, and also the child Image shown on click.
        if(GameControllerScript.Instance.LevelNum != 1)
        {
            obj.SetActive(true);
        }
        pointer_Script = GameObject.Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>();
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (Level_TodayMaxNum <= 0)
        {
            GameControllerScript.ToolMessage_Action("今日通关次数已达上限!");
            return;
        }
        // The guide check comes before the movement check, so it can run even on a click that is
        // then ignored.
        if (PlayerPrefs.GetInt("OurerXinShouZhiYincount") <= 7) 
        {
            OurerXinShouZhiYin.OurerXinShou();
        }
        if (GameControllerScript.Instance.FootBallMove)
        {
            return;
        }
        GameObject.Find("GameSceneCanvas").GetComponent<UIMoveScript>().MoveUI();
        GetComponent<Image>().enabled = false;
        obj.SetActive(false);
        if(GameControllerScript.Instance.LevelNum != 1)
        {
            transform.Find("Image").gameObject.SetActive(true);
        }
    }
}
