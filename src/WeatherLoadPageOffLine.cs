/*
 * Turns the gap between two saved time strings into an offline gold award, then picks the next
 * scene. Awake copies the saved CurrentTime into OFFLineTime and starts a coroutine that polls
 * each frame until CurrentTime differs. It then sets goldNum from the minutes elapsed and loads
 * LoadGame or GameScene. Start skips this when no time was ever saved. Scenes load only while
 * CountLoadSceneUpNewApk is 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using DG.Tweening;

public class WeatherLoadPageOffLine : MonoBehaviour {

    public static int CountLoadSceneUpNewApk
    {
        get
        {
            // The first read stores a default of 0, so the key exists afterwards.
            if (!PlayerPrefs.HasKey("CountLoadSceneUpNewApk"))
            {
                PlayerPrefs.SetInt("CountLoadSceneUpNewApk", 0);
            }
            return PlayerPrefs.GetInt("CountLoadSceneUpNewApk");
        }
        set
        {
            PlayerPrefs.SetInt("CountLoadSceneUpNewApk", value);
        }
    }
    void Awake()
    {
        string strRegex2 = @"\d|[a-z]";
        MatchCollection mc = Regex.Matches(DateTime.Now.ToString(), strRegex2);
        if(PlayerPrefs.HasKey("CurrentTime"))
        {
            // The coroutine waits for CurrentTime to differ from this copy.
            PlayerPrefs.SetString("OFFLineTime", PlayerPrefs.GetString("CurrentTime"));
            StartCoroutine("OffOnLine");
            
        }             
    }
    void Start()
    {
        // With no saved time there is nothing to award, so the game scene loads directly.
        if (!PlayerPrefs.HasKey("CurrentTime") && CountLoadSceneUpNewApk == 0)
        {
            LoadGameScript.loadscene_Action(SceneNameEnum.GameScene);
        }
    }
    /// <summary>
    /// 离线奖励的金币数
    /// </summary>
    public static int goldNum
    {
        get
        {
            if (!PlayerPrefs.HasKey("goldNumOffLineAward"))
            {
                PlayerPrefs.SetInt("goldNumOffLineAward", -1);
            }
            return PlayerPrefs.GetInt("goldNumOffLineAward");
        }
        set
        {
            PlayerPrefs.SetInt("goldNumOffLineAward", value);
        }
    }
    IEnumerator OffOnLine()
    {
        while (true)
        {
            if (PlayerPrefs.GetString("OFFLineTime") != PlayerPrefs.GetString("CurrentTime") && PlayerPrefs.HasKey("OFFLineTime"))
            {
                string offlineTimeString = PlayerPrefs.GetString("OFFLineTime");
                string currentTimeString = PlayerPrefs.GetString("CurrentTime");
                int[] offlineParts = WeatherLoadPageOffLine.GetTimeSqite(offlineTimeString);
                int[] currentParts = WeatherLoadPageOffLine.GetTimeSqite(currentTimeString);
                // Parts 2, 3 and 4 are weighted as days, hours and minutes, and Abs keeps the
                // total non-negative; differences of 0, 1 and 5 give 65 minutes.
                int TotalMin = Mathf.Abs((currentParts[2] - offlineParts[2]) * 24 * 60 + (currentParts[3] - offlineParts[3]) * 60 + (currentParts[4] - offlineParts[4]));
                if (TotalMin>60)
                {
                    // The award is capped at 60 minutes at OFFLineNum + 4 gold per minute; with
                    // OFFLineNum 1 that is 60 * 5 = 300.
                    goldNum = 60 * ((GameControllerScript.Instance.OFFLineNum - 1) + 5);
                    if (CountLoadSceneUpNewApk == 0)
                    {
                        LoadGameScript.loadscene_Action(SceneNameEnum.LoadGame);
                    }

                }
                else
                {
                    goldNum = TotalMin * ((GameControllerScript.Instance.OFFLineNum - 1) + 5);
                    // With zero gold there is no award to show, so GameScene loads instead of
                    // LoadGame.
                    if (goldNum == 0)
                    {
                        if (CountLoadSceneUpNewApk == 0)
                        {
                            LoadGameScript.loadscene_Action(SceneNameEnum.GameScene);
                        }

                    }
                    else 
                    {
                        if (CountLoadSceneUpNewApk == 0)
                        {
                            LoadGameScript.loadscene_Action(SceneNameEnum.LoadGame);
                        }
                        
                    }
                }
                // Stops the string-started coroutine so the award is computed once.
                StopCoroutine("OffOnLine");
                
            }
            yield return null;
        }

    }
    /// <summary>
    /// 拆分时间字符串为数字
    /// </summary>
    private static int[] GetTimeSqite(String _str)
    {
        // Splits on spaces, slashes and colons, so "1/2/3 4:5:6" gives six ints; any non-integer
        // piece makes int.Parse throw.
        string strRex = "[ ]|[/]|[:]";
        string[] substr = Regex.Split(_str, strRex);
        int[] Result = new int[substr.Length];
        for (int i = 0; i < substr.Length; i++)
        {
            Result[i] = int.Parse(substr[i]);
        }
        return Result;
    }
}
