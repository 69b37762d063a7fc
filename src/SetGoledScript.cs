/*
 * Shows the gold count in the GoldNumText child. RefreshGoldNum updates it on demand.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetGoledScript : MonoBehaviour
{
    Text showGoldNum_Text;
    void Start()
    {
        showGoldNum_Text = transform.Find("GoldNumText").GetComponent<Text>();
        RefreshGoldNum();
    }
    public void RefreshGoldNum()
    {
        showGoldNum_Text.text = GameControllerScript.Instance.GoldNum.ToString();
    }
}
