/*
 * Panel that asks an Android plugin whether the app lacks a permission and removes itself once the
 * plugin says it does. Its set button opens the app's system settings page, and its close button
 * destroys the panel.
 */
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
        // The check runs every frame, and the panel destroys itself as soon as lacksPermission
        // returns true.
        if (JudgeInstall())
        {
            Destroy(this.gameObject);
        }
    }
    public bool JudgeInstall()
    {
        AndroidJavaClass installTool = new AndroidJavaClass("com.solrezo.install.Tool");
        bool lacksPermission = installTool.CallStatic<bool>("lacksPermission", YLBAdManager.GetActivity());
        // Releases the Java class reference after its single call.
        installTool.Dispose();
        return lacksPermission;
    }

    public void JudgeInstall2()
    {
        AndroidJavaClass installTool = new AndroidJavaClass("com.solrezo.install.Tool");
        installTool.CallStatic("goAppDetailSettingIntent", YLBAdManager.GetActivity());
    }
}
