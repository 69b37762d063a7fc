/*
 * Shows the feed ad in Start and removes it in OnDestroy, so the ad lasts as long as this object.
 */
using UnityEngine;

public class OpenFeeADsCript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        UnityDoDesSingle<AdManager>.Get.ShowFeedAd();
    }

    private void OnDestroy()
    {
        UnityDoDesSingle<AdManager>.Get.DisFeedAd();
    }
}
