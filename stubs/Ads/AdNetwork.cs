// Stand-in for the ad networks' SDKs (an ad service, not rebuilt): not their code. It shows nothing
// and logs; on a later frame it reports a rewarded video watched to the end, an app downloaded, and
// every ad closed.
using System;
using UnityEngine;

namespace Ads
{
    public static class AdNetwork
    {
        private static readonly string[] platforms = { "csj", "ylb", "ylh", "ks", "sig" };

        private static string Name(int platform) { return platform >= 0 && platform < platforms.Length ? platforms[platform] : "ad"; }

        public static void ShowRewardVideo(int platform, Action onRewardVerify, Action onClose)
        {
            Debug.Log("[Ads] " + Name(platform) + " rewarded video shown");
            EngineHost.Later(0f, () =>
            {
                Debug.Log("[Ads] " + Name(platform) + " rewarded video watched to the end");
                onRewardVerify();
                onClose();
            });
        }

        public static void ShowFeed(int platform) { Debug.Log("[Ads] " + Name(platform) + " feed ad shown"); }

        public static void HideFeed() { Debug.Log("[Ads] feed ad closed"); }

        public static void ShowSplash(Action onClose) { Show("splash", onClose); }

        public static void ShowFullScreenVideo(Action onClose) { Show("full-screen video", onClose); }

        public static void ShowDownloadApp(int platform, Action onDownloaded)
        {
            Debug.Log("[Ads] " + Name(platform) + " app-download ad shown");
            EngineHost.Later(0f, () =>
            {
                Debug.Log("[Ads] " + Name(platform) + " app downloaded");
                onDownloaded();
            });
        }

        private static void Show(string kind, Action onClose)
        {
            Debug.Log("[Ads] " + kind + " shown");
            EngineHost.Later(0f, () =>
            {
                Debug.Log("[Ads] " + kind + " closed");
                onClose();
            });
        }
    }
}
