/*
 * Removes a guide overlay once a WeChat token exists: a coroutine polls every 0.1 seconds and,
 * when WXToken no longer equals "00000", strips GetMoneyButton's GraphicRaycaster and Canvas and
 * destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DestroyXinshouScripts : MonoBehaviour
{
    private GameObject GetMoneyButton;
    void Start()
    {
    }
    IEnumerator DestroyXinshou()
    {
      while (true)
      {
          if (WXMenagerScript.WXToken != "00000")
          {
              StopCoroutine(DestroyXinshou());
              Destroy(GetMoneyButton.GetComponent<GraphicRaycaster>());
              Destroy(GetMoneyButton.GetComponent<Canvas>());
              Destroy(this.gameObject);
          }
          yield return new WaitForSeconds(0.1f);
      }
    }

}
