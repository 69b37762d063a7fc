/*
 * Wires its Button so that a click deactivates the parent object, which hides the panel holding
 * the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackShowShuoMingGetMoney : MonoBehaviour
{
    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(ClsoeShowText);    
    }

    public void ClsoeShowText()
    {
        this.transform.parent.gameObject.SetActive(false);
    }
}
