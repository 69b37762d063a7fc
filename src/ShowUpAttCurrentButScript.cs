/*
 * Shows this upgrade button's highlight only when the player has enough gold for the next level of
 * one stat. The stat is chosen by the object's name: F for Force, E for Elastic, S for Speed. When
 * gold falls short and that stat is the one selected in AttributeScript, the guide hand is hidden
 * too. The check runs at Start and again whenever ShowUpBut is called.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowUpAttCurrentButScript : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject hand;

    Image THIS_IMAGE;
    void Start()
    {
        THIS_IMAGE = transform.GetComponent<Image>();
        ShowUpBut();
    }

    //判断按钮是否能显示
    public void ShowUpBut()
    {
        Debug.Log(transform.name);
        // A name other than F, E or S matches no case and leaves the image as it was.
        switch (transform.name)
        {
            case "F":

                Debug.Log("Force : " + GetUpLevelGoldNum(GameControllerScript.Instance.Force));
                if (GetUpLevelGoldNum(GameControllerScript.Instance.Force) <= GameControllerScript.Instance.GoldNum)
                {
                    THIS_IMAGE.enabled = true;
                }
                else
                {
                    THIS_IMAGE.enabled = false;
                    // In these branches, currentShuXin 1 is Force, 2 is Speed and 3 is Elastic.
                    if (AttributeScript.currentShuXin == 1)
                    {
                        hand.SetActive(false);
                    }
                }
                    
                break;
            case "E":
                Debug.Log("Elastic : " + GetUpLevelGoldNum(GameControllerScript.Instance.Elastic));
                if (GetUpLevelGoldNum(GameControllerScript.Instance.Elastic) <= GameControllerScript.Instance.GoldNum)
                {
                    THIS_IMAGE.enabled = true;
                }
                else
                {
                    THIS_IMAGE.enabled = false;
                    if (AttributeScript.currentShuXin == 3)
                    {
                        hand.SetActive(false);
                    }
                }
                    
                break;
            case "S":
                Debug.Log("Speed : " + GetUpLevelGoldNum(GameControllerScript.Instance.Speed));
                if (GetUpLevelGoldNum(GameControllerScript.Instance.Speed) <= GameControllerScript.Instance.GoldNum)
                {
                    THIS_IMAGE.enabled = true;
                }
                else
                {
                    THIS_IMAGE.enabled = false;
                    if (AttributeScript.currentShuXin == 2)
                    {
                        hand.SetActive(false);
                    }
                }
                   
                break;
        }

    }

    //获取金币的方法
    public int GetUpLevelGoldNum(int levelNum)
    {
        // Below level 100 the cost is (1 + 0.01·L)·2L + 30, truncated, e.g. L=50 → 1.5·100 + 30 =
        // 180. From 100 on it is 2L + 230. So L=99 costs 1.99·198 + 30 = 424 and L=100 costs 430.
        int currentNum = levelNum;
        if (currentNum >= 100)
        {
            return 2 * currentNum + 230;
        }
        else
            //升级金币价格
            return (int)((1 + 0.01 * currentNum) * (2 * currentNum) + 30);
    }
}
