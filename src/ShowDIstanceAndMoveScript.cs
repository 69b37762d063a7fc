/*
 * Moves a distance marker along the progress bar: each frame it prints the ball's Z as a whole
 * number and places itself at 450 times the bar's fill on local X, keeping the Y and Z read in
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowDIstanceAndMoveScript : MonoBehaviour {

    private Image     progress;
    private RectTransform thisRectPos_rect;
    private Vector3   rectPos;
    private Transform ballMovePos;
   
    private Text showDistance;
	// Use this for initialization
	void Start () {

        //获取足球Z轴
        ballMovePos = GameObject.FindGameObjectWithTag("Ball").transform;

        showDistance = transform.Find("Text").GetComponent<Text>();
        // The bar Image is read from the grandparent, so the marker must sit two levels below it.
        progress = transform.parent.parent.GetComponent<Image>();

        thisRectPos_rect = transform.GetComponent<RectTransform>();
        rectPos = thisRectPos_rect.localPosition;
	}

    /// <summary>
    /// A fill of 0.5 puts the marker at X 225; the Z text is cast to int, so 12.9 shows 12.
    /// </summary>
    void Update()
    {
        //在Update里面获取Z轴在赋给RECT.X
        showDistance.text = ((int)ballMovePos.position.z).ToString();

        //通知 限制大于1
        if (progress.fillAmount <= 1)
            thisRectPos_rect.localPosition = new Vector3( 450f * progress.fillAmount,rectPos.y,rectPos.z);

    }
}
