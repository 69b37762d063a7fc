/*
 * Hides this object's Button and Text when it starts and shows them again after about two seconds,
 * counted in frames. The component then removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DownTimeShowUIScript : MonoBehaviour
{
    float timer;//计时器
    int count = 0;//倒计时
    int maxTimer = 2;//倒计时时间
    // Use this for initialization
    void Start()
    {
        StartCoroutine("DropTime");
        Application.targetFrameRate = 60;
        transform.GetComponent<Button>().enabled = false;
        transform.GetComponent<Text>().enabled = false;
    }

    IEnumerator DropTime()
    {
        while (true)
        {
            count++;
            // Sixty frames count as one second, matching the targetFrameRate of 60 set in Start.
            // If the real frame rate is lower, the wait runs longer.
            if (count >= 60)
            {
                count = 0;
                timer++;
            }
            if (timer >= maxTimer)
            {
                transform.GetComponent<Button>().enabled = true;
                transform.GetComponent<Text>().enabled = true;
                // Destroying this component also stops the coroutine, so the loop ends here.
                Destroy(transform.GetComponent<DownTimeShowUIScript>());
            }
            yield return null;
        }
    }
}
