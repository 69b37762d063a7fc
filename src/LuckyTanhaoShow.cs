/*
 * Polls every 0.1 seconds and shows the tanhao marker while
 * GameControllerScript.Instance.OnDayLuckyNum is under 10, hiding it from 10 upward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LuckyTanhaoShow : MonoBehaviour
{
    public GameObject tanhao;
    void Start()
    {
        StartCoroutine("ShowLuckyTanHao");
    }

    IEnumerator ShowLuckyTanHao()
    {
        while (true)
        {
            if (GameControllerScript.Instance.OnDayLuckyNum < 10)
            {
                tanhao.SetActive(true);
            }
            else
            {
                tanhao.SetActive(false);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
}
