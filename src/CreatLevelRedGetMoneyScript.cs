/*
 * On Start, calls GetMoney1FD only when the saved shared count CreatRedPackageGetMoneyCount equals
 * 1; any other value does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 创建的红包界面
/// </summary>
public class CreatLevelRedGetMoneyScript : MonoBehaviour
{


    //创建的界面显示和关闭
    void Start()
    {

        if (GameControllerScript.CreatRedPackageGetMoneyCount == 1)
        {
         
            GetMoney1FD();
        }
    }


    /// <summary>
    /// 关闭红包获取
    /// </summary>
    public void GetMoney1FD()
    {
 
    }

}
