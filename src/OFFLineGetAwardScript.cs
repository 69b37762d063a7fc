/*
 * Offers the offline gold reward two ways. One adds the amount to the player's gold and moves on
 * to the game scene. The other stores the video kind and triple the amount, then plays a rewarded
 * video.
 */
using UnityEngine;
using UnityEngine.UI;

public class OFFLineGetAwardScript : MonoBehaviour
{
    public Button oneGetAward_But;
    public Button ThreeGetAward_But;
    public GameObject onGetAward;
    public Text showGoldNum;

    private void Awake()
    {

        onGetAward.AddComponent<DownTimeShowUIScript>();
        showGoldNum.text = WeatherLoadPageOffLine.goldNum.ToString();
        oneGetAward_But.onClick.AddListener(OneGetAward);
        ThreeGetAward_But.onClick.AddListener(ThreeGetAward);
    }
    private void OneGetAward()
    {
        GameControllerScript.Instance.GoldNum += WeatherLoadPageOffLine.goldNum;
        GameControllerScript.Instance.LoadGameScenePlay();
    }
    private void ThreeGetAward()
    {
        AdvertisingGetAwardScript.lookvideoKing = LookVideoEnumKing.OFFLineGoldLookVideo;
        // The tripled amount is stored before the video plays, so 50 offline gold becomes 150.
        AdvertisingGetAwardScript.adv_GoldNumber = WeatherLoadPageOffLine.goldNum * 3;
        AdvertisingGetAwardScript.AdvPlayVideo();
    }
}
