/*
 * Enables this object's Image when the maximum ticket money is at least 300. The check runs at
 * Start, and the Image is also enabled later whenever another script invokes the static
 * ShowRedQUanMaxNum_Action.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowGetMoneyDaiJinQuanScript : MonoBehaviour
{

    public static System.Action ShowRedQUanMaxNum_Action;
    // Start is called before the first frame update
    void Start()
    {
        ShowRedQUanMaxNum_Action = () => { transform.GetComponent<Image>().enabled = true; };
        if (GameControllerScript.Instance.MAXTicketMoney >= 300)
        {
            transform.GetComponent<Image>().enabled = true;
        }
    }
}
