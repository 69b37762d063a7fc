using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示弹窗: 显示提示文字,一段时间后自动关闭
/// </summary>
public class ShowRecordUIImageScript : MonoBehaviour
{
    /// <summary>
    /// 显示的提示文字
    /// </summary>
    public string ShowRecordMessageStr;
    public Text showMessage_Text;
    /// <summary>
    /// 显示的时间(秒)
    /// </summary>
    public float showTime = 1.5f;

    void Start()
    {
        showMessage_Text.text = ShowRecordMessageStr;
        Destroy(gameObject, showTime);
    }
}
