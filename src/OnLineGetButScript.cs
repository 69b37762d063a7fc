/*
 * Builds the four online-time reward tiles under this object. It keeps the shared claim button
 * enabled only while some tile is both reached and unclaimed. Update re-checks every frame against
 * the current online time and the stored claim count. A click marks the award kind as online and
 * opens the congratulation page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnLineGetButScript : MonoBehaviour
{
    private List<GameObject> showAward;
    private Transform getAwardBut;
    private void Start()
    {
        getAwardBut = transform.parent.Find("GetAwardOnLineBUT");
        getAwardBut.GetComponent<Button>().onClick.AddListener(GetAwardBut);
        CreatShowAwardUI();
    }
    private void GetAwardBut()
    {
        AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.online;
        MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
    }
    private void Update()
    {
        ButtonWeatherShow();
    }

    public void CreatShowAwardUI()
    {
        // Destroys any earlier tiles first, so calling this again rebuilds the list instead of
        // adding four more.
        if (showAward != null)
        {
            for (int i = 0; i < showAward.Count; i++)
            {
                UnityEngine.Object.Destroy(showAward[i]);
            }
            showAward.Clear();
        }

        if (showAward == null)
        {
            showAward = new List<GameObject>();
        }
        for (int i = 0; i < 4; i++)
        {
            GameObject _showIDAwardUi = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/SingInUI/GetOnLineAward"), transform);
            showAward.Add(_showIDAwardUi);
            // ID is set right after Instantiate, before the tile's Start runs and reads it.
            _showIDAwardUi.GetComponent<IDOnLineAwardScript>().ID = i + 1;
        }
    }
    //用来判断什么时候显示按钮
    private void ButtonWeatherShow()
    {
        // Each frame the button starts disabled with its BG cover shown; the first tile found
        // eligible unlocks it.
        getAwardBut.GetComponent<Button>().enabled = false;
        getAwardBut.transform.Find("BG").gameObject.SetActive(true);

        for (int i = showAward.Count - 1; i >= 0; i--)
        {
            IDOnLineAwardScript _id = showAward[i].GetComponent<IDOnLineAwardScript>();
            // A tile is eligible when online time has reached its threshold and its ID is above
            // the claim count. With 700 seconds online and 1 claim, tile 2 (600 s) qualifies.
            if (_id.OnlineTimeLenght <= WEBTimeManagerScript.CurrentOnLineTime && _id.ID > OnLineTimeManagerScript.OnLineGetAwardCount)
            {
                getAwardBut.GetComponent<Button>().enabled = true;
                getAwardBut.transform.Find("BG").gameObject.SetActive(false);
                return;
            }
        }

    }
    bool TEMP = true;
}
