/*
 * Shows the download-task entry button only when GetMoney_NumCishu is at least 2 and LocationTool
 * allows download tasks; a click opens the LoadingAppCanvas prefab. The PlayerPrefs-backed counter
 * reveals the button live, through ShowImage_Button, when it is set to 2 or more.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingTask_Script : MonoBehaviour
{
    public Image myImage;
    
    public Button loading_Task_Button;
    
    public static int GetMoney_NumCishu
     {
         get
         {
             if (!PlayerPrefs.HasKey("GetMoney_NumCishu"))
             {
                 PlayerPrefs.SetInt("GetMoney_NumCishu",0);
             }
             return PlayerPrefs.GetInt("GetMoney_NumCishu");
         }
         set
         {
             PlayerPrefs.SetInt("GetMoney_NumCishu", value);
             // Relies on a started LoadingTask_Script having bound ShowImage_Button, and every set
             // to 2 or more invokes it again.
             if (GetMoney_NumCishu >= 2)
             {
                 ShowImage_Button.Invoke();
             }
         }
     }

     private static System.Action ShowImage_Button;

    void Start()
    {
        bool cannotOpenDownLoadTask = false;
        Debug.Log("");
        if (!LocationTool.Get.IsCanOpenDownLoadTask)
        {
            cannotOpenDownLoadTask = true;
        }
           

        ShowImage_Button = () =>
        {
            if (cannotOpenDownLoadTask) return;
            myImage.enabled = true;
            loading_Task_Button.enabled = true;
            // Removing the listener first stops repeated invocations from stacking duplicate click
            // listeners.
            loading_Task_Button.onClick.RemoveListener(CreatLoadingUI);
            loading_Task_Button.onClick.AddListener(CreatLoadingUI);
        };
        
        // The non-short-circuit | means the counter getter always runs, creating its key, even
        // when download tasks are blocked.
        if (GetMoney_NumCishu < 2 | cannotOpenDownLoadTask)
        {
            myImage.enabled = false;
            loading_Task_Button.enabled = false;
        }
        else
        {
            loading_Task_Button.onClick.AddListener(CreatLoadingUI);   
        }

        
    }

    public void CreatLoadingUI()
    {
          Instantiate(Resources.Load<GameObject>("LoadingAppCanvas") );     
    }
}
