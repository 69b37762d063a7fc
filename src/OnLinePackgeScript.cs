using UnityEngine;
using UnityEngine.UI;
public class OnLinePackgeScript : MonoBehaviour
{

    private int maxOnLineTiem;//最大时间
    private Image progress_Image;
    private void Start()
    {
        // Progress is full at 30 minutes online.
        maxOnLineTiem = 1800;// 30*60
        progress_Image = transform.Find("OnLineTimeProgresssBGImage/Progress").GetComponent<Image>();
    }
    private void Update()
    {
        // At zero the bar keeps its last fill; past 1800 s it is full.
        if (WEBTimeManagerScript.CurrentOnLineTime != 0)
        {
            float progress = ((1f / maxOnLineTiem) * WEBTimeManagerScript.CurrentOnLineTime);
            if (progress > 1f)
            {
                progress = 1f;
            }
            progress_Image.fillAmount = progress;
        }

    }
}
