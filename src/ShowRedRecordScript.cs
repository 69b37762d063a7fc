/*
 * Fills a withdrawal-record list when shown. Start asks HttpTool.WXQuery for the records and adds
 * one RecordImage row under content per record, and the back button destroys the parent object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShowRedRecordScript : MonoBehaviour
{
    public Button back;
    public Transform content;
    Action<List<HttpTool.query>> action;
    // Start is called before the first frame update
    void Start()
    {
        action = (records) =>
          {

              for (int i = 0; i < records.Count; i++)
              {
                  GameObject go = GameObject.Instantiate(Resources.Load<GameObject>("UI/UIPage/RedPackage/RecordImage"), content);
                  // fee is divided by 100 for display, so 30 shows as "0.3".
                  go.transform.Find("Money").GetComponent<Text>().text = (records[i].fee/100.0f).ToString() ;
                  go.transform.Find("GetRecord").GetComponent<Text>().text = "申请时间："+records[i].time_fmt;
                  go.transform.Find("MoneyEndRecord").GetComponent<Text>().text = "到账时间："+records[i].time_fmt;
              }
         };
        HttpTool.httpTool.WXQuery(action);

        back.onClick.AddListener(BackRedRecord);

    }

    public void BackRedRecord()
    {
        // Destroys the parent rather than this object, removing the whole page that holds this
        // script.
        Destroy(transform.parent.gameObject);
    }

}
