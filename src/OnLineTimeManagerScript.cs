/*
 * Extends WEBTimeManagerScript with the gold amounts for the four online-time tiles and the count
 * of tiles claimed so far, kept in PlayerPrefs.
 */
using UnityEngine;

public class OnLineTimeManagerScript : WEBTimeManagerScript
{
    public const int OneOnLineAward = 30;//二分钟领取金币数量
    public const int TwoOnLineAward = 30;
    public const int ThreeOnLineAward = 35;
    public const int FourOnLineAward = 40;
    /// <summary>
    /// The first read of a missing key stores 0 and returns it.
    /// </summary>
    public static int OnLineGetAwardCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("OnLineGetAwardCount"))
            {
                PlayerPrefs.SetInt("OnLineGetAwardCount", 0);
            }
            return PlayerPrefs.GetInt("OnLineGetAwardCount");
        }
        set
        {
            PlayerPrefs.SetInt("OnLineGetAwardCount", value);
        }
    }
}
