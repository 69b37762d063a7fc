using UnityEngine;

/// <summary>
/// Button that shows the withdrawal rules panel.
/// </summary>
public class TishiButtonGetMoneyScript : MonoBehaviour
{
    public GameObject tixianShuoming;
    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(ShowTiXianShouMing);
    }

    /// <summary>
    /// 提现规则说明
    /// </summary>
    public void ShowTiXianShouMing()
    {
        tixianShuoming.SetActive(true);
    }
}
