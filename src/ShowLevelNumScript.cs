/*
 * Writes the current level number into this object's Text at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLevelNumScript:MonoBehaviour
{
    public Transform ShowGetRedPackgeLevelNum;
    void Start()
    {
        GetComponent<Text>().text = "第" + GameControllerScript.Instance.LevelNum.ToString() + "关";
    }
}
