/*
 * Runs a step-by-step newcomer guide whose current step lives in PlayerPrefs, under the same key
 * that OrideButtonAttribut reads. Start copies the Inspector-assigned objects into static fields
 * so the static OurerXinShou can be called from other code. It then resets the step for level 1 or
 * 2 and runs one step. Each call shows or hides guide objects for the current step and advances
 * the stored step by one. Once the step reaches 8, further calls do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class OurerXinShouZhiYin : MonoBehaviour
{
    #region 新手指引的实例对象
    public static GameObject one;
    public static GameObject two;
    public static GameObject three;
    public static GameObject four;
    public static GameObject five;

    public static GameObject getMoney;
    public static GameObject _playGameUI;
    #endregion
    #region 播控器对应的
    public GameObject _playGameUI_game;
    public GameObject one_game;
    public GameObject two_game;
    public GameObject three_game;
    public GameObject four_game;
    public GameObject five_game;

    public GameObject getMoney_game;
    #endregion

    // Use this for initialization
    void Start()
    {
        // The static references must be filled before any call to OurerXinShou, or the cases below
        // would touch null objects.
        _playGameUI = _playGameUI_game;
        one = one_game;
        two = two_game;
        three = three_game;
        four = four_game;
        five = five_game;

        getMoney = getMoney_game;
        // Level 1 always restarts the guide at step 1. Level 2 jumps to step 4 unless the guide
        // has already reached step 7 or beyond.
        if (GameControllerScript.Instance.LevelNum == 1)
        {
            OurerXinShouZhiYincount = 1;
        }
        if (GameControllerScript.Instance.LevelNum == 2 && OurerXinShouZhiYincount < 7)
        {
            OurerXinShouZhiYincount = 4;
        }
        OurerXinShou();
    }

    #region  控制标识符
    /// <summary>
    /// //开始标识符
    /// </summary>
    public static int OurerXinShouZhiYincount
    {
        get
        {
            // A missing key is written as 1 on its first read, so a new player starts at step 1.
            if (!PlayerPrefs.HasKey("OurerXinShouZhiYincount"))
            {
                PlayerPrefs.SetInt("OurerXinShouZhiYincount", 1);
            }
            return PlayerPrefs.GetInt("OurerXinShouZhiYincount");
        }
        set
        {
            PlayerPrefs.SetInt("OurerXinShouZhiYincount", value);
        }
    }
    #endregion
    /// <summary>
    /// 新手指引的方法
    /// </summary>
    public static void OurerXinShou()
    {
        // Levels above 5 skip the guide entirely and leave the stored step unchanged.
        if (GameControllerScript.Instance.LevelNum > 5)
        {
            return;
        }
        switch (OurerXinShouZhiYincount)
        {
            case 1:
                OurerXinShouZhiYincount++;//设置新手为2
                // The game UI gets its own canvas at order 1, so guide parts at higher orders draw
                // over it: 9 for OrideButtonAttribut objects and 10 for the fourth guide part.
                Canvas playGameUICanvas = _playGameUI.gameObject.AddComponent<Canvas>();
                _playGameUI.gameObject.AddComponent<GraphicRaycaster>();
                playGameUICanvas.overrideSorting = true;
                playGameUICanvas.sortingOrder = 1;
                one.SetActive(true);
                break;
            case 2:
                OurerXinShouZhiYincount++;//设置新手为3
                one.SetActive(false);
                two.SetActive(true);
                break;
            case 3:
                OurerXinShouZhiYincount++;//设置新手为4
                // Step 3 only hides the second guide part. The third appears on the next call, at
                // step 4.
                two.SetActive(false);
                break;
            case 4:
                OurerXinShouZhiYincount++;//设置新手为5
                three.SetActive(true);
                break;
            case 5:
                three.SetActive(false);
                four.SetActive(true);
                Canvas fourCanvas = four.AddComponent<Canvas>();
                four.AddComponent<GraphicRaycaster>();
                fourCanvas.overrideSorting = true;
                // Order 10 puts this guide part above the order-9 canvases added by
                // OrideButtonAttribut.
                fourCanvas.sortingOrder = 10;
                OurerXinShouZhiYincount++;//设置新手为6
                break;
            case 6:
                // Step 6 brings the third part back and hides the fourth. Step 7 then hides the
                // third and moves the step to 8, which the default case ignores.
                three.SetActive(true);
                four.SetActive(false);
                OurerXinShouZhiYincount++;//设置新手为7
                break;
            case 7:
                three.SetActive(false);
                OurerXinShouZhiYincount++;//设置新手为8
                break;
            default:
                break;
        }
    }
}
