// Stand-in for the game's Android plug-in class com.solrezo.install.GetAppTool: the device is not here.
using System;
using System.IO;
using UnityEngine;

namespace com.solrezo.install
{
    public static class GetAppTool
    {
        /// <summary>The install channel. Setting: STANDIN_CHANNEL (default "standin").</summary>
        public static string GetchannelName()
        {
            return Environment.GetEnvironmentVariable("STANDIN_CHANNEL") ?? "standin";
        }

        /// <summary>This machine's id.</summary>
        public static string GetDevice_id(AndroidJavaObject activity)
        {
            return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
        }
    }
}
