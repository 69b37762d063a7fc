using UnityEngine;
using UnityEngine.UI;
using System;
/// <summary>
/// Needs a Toggle on the same object; its child "Text" must hold a number written with a dot, read the same in every culture.
/// </summary>
[RequireComponent(typeof(Toggle))]
public class SelectMoneySumScript : MonoBehaviour
{
    private Toggle select_TOGGLE;
    public static Action refreshOnToggleGetMoney_Action;
    private void Start()
    {
        // The static action holds only the most recently started instance, so a refresh reaches
        // that toggle alone.
        refreshOnToggleGetMoney_Action = () =>
        {
            OnToggleGetMoney(select_TOGGLE.isOn);
        };
        select_TOGGLE = transform.GetComponent<Toggle>();
        select_TOGGLE.onValueChanged.AddListener((ison) =>
         {
             OnToggleGetMoney(select_TOGGLE.isOn);
         });
        // Runs once at start so the visuals and the reported amount match the toggle's initial
        // state.
        OnToggleGetMoney(select_TOGGLE.isOn);
    }
    /// <summary>
    /// Reads select_TOGGLE.isOn directly, so the ison argument is ignored.
    /// </summary>
    public void OnToggleGetMoney(bool ison)
    {
        if (select_TOGGLE.isOn)
        {
            GetMoneyMessagerScript.GetMoney_Action(float.Parse(transform.Find("Text").GetComponent<Text>().text, System.Globalization.CultureInfo.InvariantCulture));
            transform.Find("Image").gameObject.SetActive(true);
            transform.Find("Text").GetComponent<Text>().color = Color.white;
        }
        else
        {
            transform.Find("Image").gameObject.SetActive(false);
            transform.Find("Text").GetComponent<Text>().color = Color.red;
        }
    }
}
