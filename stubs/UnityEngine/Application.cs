// Stand-in for the Unity engine (UnityEngine.Application): not Unity's code.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// The folder the setting STANDIN_PERSISTENT_DATA_PATH names, else PersistentData beside the
        /// program; created when missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("STANDIN_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(AppContext.BaseDirectory, "PersistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The StreamingAssets folder beside the program.</summary>
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        public static int targetFrameRate { get; set; } = -1;

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }
}
