using UnityEngine;
using UnityEngine.UI;

public class ShowLevelNumScript:MonoBehaviour
{
    public Transform ShowGetRedPackgeLevelNum;
    void Start()
    {
        // Shown as the level number wrapped in the 第…关 text.
        var level = GameControllerScript.Instance.LevelNum;
        GetComponent<Text>().text = "第" + level.ToString() + "关";
    }
}
