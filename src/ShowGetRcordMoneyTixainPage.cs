using UnityEngine;

/// <summary>
/// Button that opens the withdrawal record page.
/// </summary>
public class ShowGetRcordMoneyTixainPage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(GetMoneryButtionRecord);
    }

    //提现额记录界面呼出
    void GetMoneryButtionRecord()
    {
        // A new page instance is created on every click.
        Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/GetMoneyRecordCanvas"));
    }
}
