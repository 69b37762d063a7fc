// Stand-in for the game's Android plug-in class com.solrezo.install.Tool: the device is not here.
using System;
using UnityEngine;

namespace com.solrezo.install
{
    public static class Tool
    {
        /// <summary>Whether the app lacks the permission to install packages. Setting: STANDIN_LACKS_INSTALL_PERMISSION=1 (default: no).</summary>
        public static bool lacksPermission(AndroidJavaObject activity)
        {
            return Environment.GetEnvironmentVariable("STANDIN_LACKS_INSTALL_PERMISSION") == "1";
        }

        /// <summary>Would open the app's system settings page; here it logs.</summary>
        public static void goAppDetailSettingIntent(AndroidJavaObject activity)
        {
            Debug.Log("[Android] open the app detail settings page");
        }
    }
}
