// Stand-in for the Android Java class com.unity3d.player.UnityPlayer: the device is not here.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        /// <summary>The game's Android activity.</summary>
        public static readonly AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
    }
}
