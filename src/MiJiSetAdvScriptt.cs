/*
 * Controls a cheats-panel entry button, gated by the same Android permission plugin that
 * CheatsSetScripts uses. Every 0.1 seconds a coroutine enables the button, its image and the
 * tanhao marker only when the plugin reports no missing permission and LevelNum is above 6. Start
 * also opens CheatsPanelCanvas on its own on levels 7, 13, 19 and so on, if none is already open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiJiSetAdvScriptt : MonoBehaviour
{
    public GameObject tanhao;
    public Image miji;
    private Button XIANZHI;
    void Start()
    {
        XIANZHI = transform.GetComponent<Button>();
        XIANZHI.onClick.AddListener(XianZhiMiJI);
        // LevelNum % 6 == 1 with LevelNum above 6 selects levels 7, 13, 19 and so on, and the
        // lookup by clone name prevents a second panel from opening.
        if (GameControllerScript.Instance.LevelNum % 6 == 1 && !JudgeInstall() && GameControllerScript.Instance.LevelNum > 6 && GameObject.Find("CheatsPanelCanvas(Clone)") == null)
        {
            Instantiate(Resources.Load<GameObject>("UIPrefab/CheatsPanelCanvas"));
        }


        StartCoroutine("MiJiIE");

    }

    IEnumerator MiJiIE()
    {
        while (true)
        {
            if (!JudgeInstall() && GameControllerScript.Instance.LevelNum > 6)
            {
                tanhao.SetActive(true);
                transform.GetComponent<Button>().enabled = true;
                transform.GetComponent<Image>().enabled = true;
            }
            else
            {
                transform.GetComponent<Button>().enabled = false;
                transform.GetComponent<Image>().enabled = false;
                tanhao.SetActive(false);
            }
            
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void XianZhiMiJI()
    {
        Instantiate(Resources.Load<GameObject>("UIPrefab/CheatsPanelCanvas"));
    }
    public bool JudgeInstall()
    {
        AndroidJavaClass installTool = new AndroidJavaClass("com.solrezo.install.Tool");
        bool lacksPermission = installTool.CallStatic<bool>("lacksPermission", YLBAdManager.GetActivity());
        installTool.Dispose();
        return lacksPermission;
    }
}
