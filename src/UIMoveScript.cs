/*
 * Toggles the main-screen side, top and bottom panels between two layouts with DOTween tweens.
 * Each MoveUI call flips isOutside and moves every panel to the other set of positions. Start
 * calls it once, so the scene opens with the head, attribute and end panels on their targets and
 * the side panels at -285 or 293.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIMoveScript : MonoBehaviour
{
    bool isOutside = true;
    public RectTransform headUI, redOnLineUI, attUI, singinUI, luckyUI, loadingUI, goWorkUI, MiJiUI, attTarget, HeadTarGet, endUI_Point, endUI;
    // Start is called before the first frame update
    void Start()
    {
        MoveUI();
    }

    //点击UI方法控制
    public void MoveUI()
    {
        // The inward branch uses the target transforms' world positions for the head, attribute
        // and end panels. The outward branch uses fixed values instead: local Y 981 for the head
        // and world Y -550 for the attribute and end panels.
        if (isOutside == true)
        {   
            MiJiUI.DOLocalMoveX(-285, 0.2f);
            headUI.DOMove(HeadTarGet.position, 0.4f);

            attUI.DOMove(attTarget.position, 0.2f);
            endUI.DOMove(endUI_Point.position, 0.2f);
            singinUI.DOLocalMoveX(-285, 0.2f);
            luckyUI.DOLocalMoveX(-285, 0.2f);
            redOnLineUI.DOLocalMoveX(293, 0.2f);
            goWorkUI.DOLocalMoveX(293, 0.2f);
            loadingUI.DOLocalMoveX(293, 0.2f);
            isOutside = false;
        }
        else
        {
            headUI.DOLocalMoveY(981f, 0.4f);

            attUI.DOMoveY(-550, 0.2f);
            endUI.DOMoveY(-550, 0.2f);
            singinUI.DOLocalMoveX(-550, 0.2f);
            luckyUI.DOLocalMoveX(-550, 0.2f);
            redOnLineUI.DOLocalMoveX(500, 0.2f);
            goWorkUI.DOLocalMoveX(499, 0.2f);
            MiJiUI.DOLocalMoveX(-547, 0.2f);
            loadingUI.DOLocalMoveX(499, 0.2f);
            isOutside = true;
        }
    }
}
