/*
 * Shows the red packet coin balance. Start stores a refresh delegate in a static action, so
 * callers refresh the instance that started most recently.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class SetRedPackgeScript : MonoBehaviour
{
    Text showRedPackgeNum_Text;
    public static Action refreshRedPackage_Action;
    void Start()
    {
        showRedPackgeNum_Text = transform.Find("Text").GetComponent<Text>();
        refreshRedPackage_Action = () =>
        {
            RefreshRedPackgeNum();
        };
        RefreshRedPackgeNum();
    }
    public void RefreshRedPackgeNum()
    {
        showRedPackgeNum_Text.text = GameControllerScript.Instance.RedPackgeNum.ToString();
    }
}
