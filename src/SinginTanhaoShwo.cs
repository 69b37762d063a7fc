/*
 * Drives the sign-in button's exclamation mark with a coroutine that checks every frame. The mark
 * shows when there has been no sign-in yet, or when weatherSings is 0 and there are fewer than 7
 * sign-ins. Otherwise it shows only while some online-time reward tier has been reached but not
 * yet claimed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SinginTanhaoShwo : MonoBehaviour
{
    public GameObject tanhao;

    public static int weatherSings
    {
        get
        {
            if (!PlayerPrefs.HasKey("weatherSings1"))

                PlayerPrefs.SetInt("weatherSings1", 0);

            return PlayerPrefs.GetInt("weatherSings1");
        }
        set
        {
            PlayerPrefs.SetInt("weatherSings1", value);
        }
    }
    IEnumerator TaskIE()
    {
        while (true)
        {
            if (SingManagerScript.SingInNumber == 0 || (weatherSings == 0 && SingManagerScript.SingInNumber < 7))
            {
                tanhao.SetActive(true);

            }
            else
            {
                int readyTierCount = 0;
                // Tier n (1–4) is ready when the online time has reached IDoRTime(n) and
                // OnLineGetAwardCount is below n. E.g. with online time 700 and one tier claimed,
                // tier 2 (600) counts and tier 3 (1200) does not.
                for (int i = 3; i >= 0; i--)
                {
                    if ((IDoRTime(i + 1) <= WEBTimeManagerScript.CurrentOnLineTime) && ((i + 1) > OnLineTimeManagerScript.OnLineGetAwardCount))
                    {
                        readyTierCount++;
                        tanhao.SetActive(true);
                    }
                }
                // The mark is hidden only when no tier qualified; one ready tier keeps it visible.
                if (readyTierCount == 0)
                {
                    tanhao.SetActive(false);
                }
            }
            yield return null;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("TaskIE");

    }

    //在线奖励所需时间
    public int IDoRTime(int id)
    {
        // Online time each tier needs; ids outside 1–4 return 0.
        switch (id)
        {
            case 1:
                return 120;
            case 2:
                return 600;
            case 3:
                return 1200;
            case 4:
                return 1800;
            default:
                return 0;
        }
    }
}
