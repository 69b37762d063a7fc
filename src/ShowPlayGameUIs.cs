/*
 * On a click, hides the pointer hint, shows the play image and activates the play object. It then
 * turns off this image's raycasting, masking and rendering, so the image takes no further clicks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
/// <summary>
/// 显示玩游戏UI
/// </summary>
public class ShowPlayGameUIs : MonoBehaviour,IPointerClickHandler
{
    public Image zhiZhenKaoJin,PLAYgAME;
    public GameObject PLAYEgAME;

    public void OnPointerClick(PointerEventData eventData)
    {
        zhiZhenKaoJin.enabled =false;
        PLAYgAME.enabled=true;

        this.transform.GetComponent<Image>().raycastTarget = false;
        this.transform.GetComponent<Image>().maskable = false;
        this.transform.GetComponent<Image>().enabled =false;

        PLAYEgAME.SetActive(true);
    }
}
