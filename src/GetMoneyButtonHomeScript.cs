/*
 * Opens the withdrawal page: clicking the attached Button first runs
 * OurerXinShouZhiYin.OurerXinShou, then instantiates the GetMoney prefab from Resources.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 红包界面按钮事件管理
/// </summary>
public class GetMoneyButtonHomeScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(CreatGetMoney);
    }

    void CreatGetMoney()
    {            
        //进入提现首页     
        OurerXinShouZhiYin.OurerXinShou();
        Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoney"));
    }
}
