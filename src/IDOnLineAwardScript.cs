/*
 * Fills one tile of the online-time reward list. The tile is chosen by an ID from 1 to 4, which
 * the creator sets before Start runs. Start finds child objects by fixed paths. It writes the time
 * label and the award amount from the OnLineTimeManagerScript constants, and lights the done mark
 * once the stored claim count has reached this ID. OnlineTimeLenght maps the same ID to a required
 * online time in seconds, which other code reads to decide whether the tile can be claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class IDOnLineAwardScript : MonoBehaviour
{
    /// <summary>
    /// 该对象的所有编号
    /// </summary>
    public int ID { get; set; }
    /// <summary>
    /// 在线时长
    /// </summary>
    private int onlineTimeLenght;
    public int OnlineTimeLenght
    {
        get
        {
            // Zero means the value has not been computed yet, so the mapping runs on the first
            // read; ID 3 gives 1200 seconds. An ID outside 1..4 leaves the value at 0, so the
            // switch runs again on every read.
            if (onlineTimeLenght == 0)
            {
                switch (ID)
                {
                    case 1:
                        onlineTimeLenght = 120;
                        break;
                    case 2:
                        onlineTimeLenght = 600;
                        break;
                    case 3:
                        onlineTimeLenght = 1200;
                        break;
                    case 4:
                        onlineTimeLenght = 1800;
                        break;
                    default:
                        break;
                }
            }
            return onlineTimeLenght;
        }
    }
    /// <summary>
    /// 显示该对象的在线时长
    /// </summary>
    private Text onlineTime;
    /// <summary>
    /// 显示可以得到的数额
    /// </summary>
    private Text awardNum;
    /// <summary>
    /// 完成标志 点亮
    /// </summary>
    private GameObject accomplishAward;
    private void Start()
    {
        onlineTime = transform.Find("ShowTimeText").GetComponent<Text>();
        awardNum = transform.Find("ShowRedPackgeImage/Text").GetComponent<Text>();
        accomplishAward = transform.Find("AccomplishGetImage").gameObject;
        // An ID outside 1..4 matches no case, so the labels keep the prefab's text and the done
        // mark stays as the prefab has it.
        switch (ID)
        {
            case 1:
                // The check treats claims as made in order: a stored claim count of 2 lights IDs 1
                // and 2 and leaves 3 and 4 unlit.
                if (ID <= OnLineTimeManagerScript.OnLineGetAwardCount)
                {
                    accomplishAward.SetActive(true);
                }
                onlineTime.text = "2分钟";
                awardNum.text = OnLineTimeManagerScript.OneOnLineAward.ToString();
                break;
            case 2:
                if (ID <= OnLineTimeManagerScript.OnLineGetAwardCount)
                {
                    accomplishAward.SetActive(true);
                }
                onlineTime.text = "10分钟";
                awardNum.text = OnLineTimeManagerScript.TwoOnLineAward.ToString();
                break;
            case 3:
                if (ID <= OnLineTimeManagerScript.OnLineGetAwardCount)
                {
                    accomplishAward.SetActive(true);
                }
                onlineTime.text = "20分钟";
                awardNum.text = OnLineTimeManagerScript.ThreeOnLineAward.ToString();
                break;
            case 4:
                if (ID <= OnLineTimeManagerScript.OnLineGetAwardCount)
                {
                    accomplishAward.SetActive(true);
                }
                onlineTime.text = "30分钟";
                awardNum.text = OnLineTimeManagerScript.FourOnLineAward.ToString();
                break;
        }
    }
}
