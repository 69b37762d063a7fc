/*
 * Fills one sign-in tile from its ID, 1 to 7, as set by CreatSingInScript. It shows the day label
 * and reward, marks days already signed with the completion image, and gives the next day to sign
 * a green background. It reads the streak count from SingManagerScript.SingInNumber once, in
 * Start. It may rewrite that stored count after a full week, and it uses WeatherSinginDay to tell
 * whether a new day has begun since the last sign-in.
 */
using UnityEngine;
using UnityEngine.UI;


public class SIngIDSetScript : MonoBehaviour
{
    public Text showDayNum;//显示 日子
    public Text award;//显示奖励
    public Sprite yellowBG;//显示背景
    public Sprite greenBG;
    public Sprite sevenGreenBG;

    /// <summary>
    /// Must be set before Start runs, as CreatSingInScript does right after creating the tile.
    /// </summary>
    public int ID { get; set; }
    Image huiGetSinginButton;
    int maxSinginDay = 7;//一周有几天
    Transform accomplishASingIn;//完成签名的标签;
    SaveJsonScripts singInDataArrTemp;
    bool weatherRepetition;
    int singinNumber;
    // Use this for initialization
    void Start()
    {
        // The tile keeps using this local copy even if SinginShow changes the stored count.
        singinNumber = SingManagerScript.SingInNumber;
        accomplishASingIn = transform.Find("RedBackground/AccomplishSinginImage");
        SinginShow(weatherRepetition, maxSinginDay);
    }

    void SinginShow(bool singin, int daynum)
    {

        // With a count of 0, only tile 1 turns green. No tile is marked done, because no ID is 0
        // or less.
        if (singinNumber == 0)//如果签到的次数等于0等于第一天签到
        {
            if (ID == singinNumber + 1)
            {
                GetComponent<Image>().sprite = greenBG;
            }
        }
        else if (SingManagerScript.WeatherSinginDay())
        {
            // Once a full week is signed and a new day has begun, the stored count is rewritten:
            // it becomes daynum + 1, which is 8, or 0. The tile still draws from its earlier copy
            // of the count.
            if (singinNumber >= daynum)
            {
                if (!singin)
                {
                    SingManagerScript.SingInNumber = daynum + 1;
                }
                else
                {
                    SingManagerScript.SingInNumber = 0;
                }
            }
            // The tile after the last signed day turns green, so a count of 3 highlights tile 4.
            // Tile 7 uses its own green sprite.
            if (ID == singinNumber + 1)
            {
                if (ID == 7)
                {
                    GetComponent<Image>().sprite = sevenGreenBG;
                }
                else
                {
                    GetComponent<Image>().sprite = greenBG;
                }
            }
        }


        // Rewards run 50, 50, 60, 60, 80, 80, 100 for days 1 to 7. Each case marks the tile done
        // when its ID is at or below the count, so a count of 3 marks tiles 1 to 3.
        switch (ID)
        {
            case 1:
                showDayNum.text = "第一天";
                award.text = "50";
                if (ID <= singinNumber)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 2:
                showDayNum.text = "第二天";
                award.text = "50";
                if (ID <= singinNumber)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 3:
                showDayNum.text = "第三天";
                award.text = "60";
                if (ID <= singinNumber)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 4:
                showDayNum.text = "第四天";
                award.text = "60";
                if (ID <= singinNumber)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 5:
                showDayNum.text = "第五天";
                award.text = "80";
                if (ID <= singinNumber)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 6:
                showDayNum.text = "第六天";
                award.text = "80";
                if (ID <= singinNumber)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 7:
                showDayNum.text = "第七天";
                award.text = "100";
                if (ID <= singinNumber)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            default:
                break;
        }
    }
}
