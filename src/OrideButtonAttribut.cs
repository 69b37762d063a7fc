/*
 * When the stored guide step is 5 or 7, gives this object its own Canvas at sorting order 9 plus a
 * GraphicRaycaster. It then draws above lower-ordered canvases and still receives clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrideButtonAttribut : MonoBehaviour
{
    void Start()
    {
        if (PlayerPrefs.GetInt("OurerXinShouZhiYincount") == 5 || PlayerPrefs.GetInt("OurerXinShouZhiYincount") == 7)
        { 
            gameObject.AddComponent<Canvas>();
            gameObject.AddComponent<GraphicRaycaster>();
            transform.GetComponent<Canvas>().overrideSorting = true;
            transform.GetComponent<Canvas>().sortingOrder = 9;
        }
    }
}
