/*
 * Wires the sign-in reward button, found by its scene path, and leaves it enabled only when
 * signing is allowed. A click records the current web time as the last sign-in and opens the
 * congratulation panel. It also stores in Action_ButtonSing a callback that shows "Image" and
 * disables the button, for other code to invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingInbutScript : MonoBehaviour
{


    Button getSinginAward;
    public static System.Action Action_ButtonSing;
    int singinNumber;
    void Start()
    {
        getSinginAward = GameObject.Find("SinginCanvas(Clone)/SinginBGImage/GetSingINAwardBUT").GetComponent<Button>();
        getSinginAward.onClick.AddListener(SinginButton);
        singinNumber = SingManagerScript.SingInNumber;
        // Signing is allowed when the count is 0 or a new day has begun, and the count is below 7.
        // In that case "Image" is hidden and the method returns with the button still enabled.
        // Otherwise the code falls through and disables the button.
        if (singinNumber == 0 || SingManagerScript.WeatherSinginDay())
        {
            if (SingManagerScript.SingInNumber < 7)
            {
                transform.Find("Image").gameObject.SetActive(false);
                return;
            }
        }
        getSinginAward.enabled = false;
    }

    void SinginButton()
    {
        // This copies the stored web time string, which is null until a time has been received.
        SingManagerScript.LastSingInTime = WEBTimeManagerScript.CurrentTime;
        GameControllerScript.Instance.OnDayWeatherSingin++;
        Action_ButtonSing = delegate
         {
             transform.Find("Image").gameObject.SetActive(true);
             getSinginAward.enabled = false;
         };
        AccomplishRedPackgeScript.awardking_Enum = GetAwardKing.singin;//设置连续签到的类型
        MyToolsScript.Instance.CreatUGUI(UINameEnum.CongratulationPackge);
    }

}
