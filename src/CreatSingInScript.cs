/*
 * Builds the seven-day sign-in grid under this object: a two-row, three-column block of day tiles
 * plus one separate seventh-day tile. Each tile gets its day ID through SIngIDSetScript.
 * CreatSinginNum can run again to rebuild the grid, and it first destroys the tiles made by the
 * previous call.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreatSingInScript : MonoBehaviour
{
    int count = 0;
    List<GameObject> singin_ListArr;
    void Start()
    {
        CreatSinginNum();
    }

    public void CreatSinginNum()
    {
        if (singin_ListArr == null)
        {
            singin_ListArr = new List<GameObject>();
        }
        else
        {
            for (int i = 0; i < singin_ListArr.Count; i++)
            {
                Destroy(singin_ListArr[i]);
            }
            singin_ListArr.Clear();
        }

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 3; j++)
            {
                count++;
                // Columns step 182 to the right and rows step 170 down, so the tile at i = 1, j =
                // 2 lands at (440, -246).
                GameObject loag_ui = MyToolsScript.Instance.CreatUGUI(gameObject, "UI/SingInUI/SingIn", new Vector3(76 + j * 182, -76 - i * 170, 0));//创创建条的UI
                loag_ui.GetComponent<SIngIDSetScript>().ID = count;
                singin_ListArr.Add(loag_ui);
                // The count reaches 6 only on the last grid tile, so the seventh tile is added
                // once. Resetting the count to 0 makes a later rebuild number the tiles from 1
                // again.
                if (count >= 6)
                {
                    GameObject loag_uiTwo = MyToolsScript.Instance.CreatUGUI(gameObject, "UI/SingInUI/SingInSeven", new Vector3(260, -412, 0));//创创建条的UI
                    singin_ListArr.Add(loag_uiTwo);
                    loag_uiTwo.transform.GetComponent<SIngIDSetScript>().ID = 7;
                    count = 0;
                }
            }
        }
    }
}
