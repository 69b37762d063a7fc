using UnityEngine;
using UnityEngine.UI;

public class CheatsSetScripts : MonoBehaviour
{
    public Button close_Button;
    public Button set_Button;
    
    void Start()
    {
          set_Button.onClick.AddListener(JudgeInstall2);

          close_Button.onClick.AddListener(()=>{

              Destroy(this.gameObject);

          });
    }
    void Update()
    {
        if (JudgeInstall())
        {
            Destroy(this.gameObject);
        }
    }
    public bool JudgeInstall()
    {
        AndroidJavaClass judge = new AndroidJavaClass("com.solrezo.install.Tool");
        bool good = judge.CallStatic<bool>("lacksPermission", YLBAdManager.GetActivity());
        judge.Dispose();
        return good;
    }

    public void JudgeInstall2()
    {
        AndroidJavaClass judge = new AndroidJavaClass("com.solrezo.install.Tool");
        judge.CallStatic("goAppDetailSettingIntent", YLBAdManager.GetActivity());
    }
}
