/*
 * Stores the server's per-platform ad settings in five-slot arrays ordered tt, wn, gdt, ks, sig,
 * and passes AvdID, the slot with the smallest rank value, to each AdNetwork call that takes a
 * platform and to the passport verify post. A rewarded video first asks HttpTool for a new
 * passport and waits for WXMenagerScript.WXpassport to change before showing; its close callback
 * starts the expressReward cooldown, then calls the caller's onClose.
 */
using System;
using System.Collections;
using System.Linq;
using Ads;
using UnityEngine;

/// <summary>
/// 广告管理: 保存服务器下发的广告配置,播放激励视频和信息流广告
/// 平台顺序: tt(穿山甲) wn gdt ks sig
/// </summary>
public class AdManager : UnityDoDesSingle<AdManager>
{
    int[] rank = new int[5];
    int[] eachNum = new int[5];
    int[] maxTime = new int[5];
    /// <summary>
    /// 点击了下载任务为1
    /// </summary>
    public int OnClickDownLoadTask;

    public void SetRank(int tt, int wn, int gdt, int ks, int sig)
    {
        rank = new int[] { tt, wn, gdt, ks, sig };
    }

    public void SetEachNum(int tt, int wn, int gdt, int ks, int sig)
    {
        eachNum = new int[] { tt, wn, gdt, ks, sig };
    }

    public void SetMaxTime(int tt, int wn, int gdt, int ks, int sig)
    {
        maxTime = new int[] { tt, wn, gdt, ks, sig };
    }

    /// <summary>
    /// 当前播放广告的平台: 排名第一的平台, 0为穿山甲, 其他为优量宝
    /// </summary>
    public int AvdID
    {
        // Array.IndexOf returns the first smallest value, so ties go to the earlier platform: rank
        // {2, 1, 1, 3, 4} gives 1. While the array is all zeros, the result is 0.
        get { return Array.IndexOf(rank, rank.Min()); }
    }

    /// <summary>
    /// 播放激励视频: 先获取令牌,看完视频调用 onReward,关闭时调用 onClose
    /// </summary>
    public void ShowRewardVideo(Action onReward, Action onClose)
    {
        GameControllerScript._expressReward = 0;
        StartCoroutine(PlayRewardVideo(onReward, onClose));
    }

    IEnumerator PlayRewardVideo(Action onReward, Action onClose)
    {
        string lastPassport = WXMenagerScript.WXpassport;
        HttpTool.httpTool.GetPassportNow();
        // 等新令牌到达再播放,最多等3秒
        float waitEnd = Time.time + 3;
        // The loop ends on a new passport or after three seconds; on timeout the video still
        // plays.
        while (WXMenagerScript.WXpassport == lastPassport && Time.time < waitEnd)
        {
            yield return null;
        }
        AdNetwork.ShowRewardVideo(AvdID, onReward, () =>
        {
            GameControllerScript.VideoTimer_Action(KaiPingEnum.expressReward);
            onClose();
        });
    }

    /// <summary>
    /// 看完视频: 上传令牌,服务器记录观看次数
    /// </summary>
    public void GetReward()
    {
        HttpTool.httpTool.PostVerify(AvdID);
    }

    public void ShowFeedAd()
    {
        GameControllerScript._expressFeed = 0;
        AdNetwork.ShowFeed(AvdID);
    }

    public void DisFeedAd()
    {
        AdNetwork.HideFeed();
        GameControllerScript.VideoTimer_Action(KaiPingEnum.expressFeed);
    }
}
