// Stand-in for the Unity engine (UnityEngine.SceneManagement): not Unity's code. The scenes are not
// written: loading one ends the objects not kept by DontDestroyOnLoad and makes its name active.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeSceneName = "";

        public static Scene GetActiveScene() { return new Scene { name = activeSceneName }; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) { EngineHost.QueueSceneLoad(sceneName, null); }

        /// <summary>Progress stops at 0.9 until allowSceneActivation; the scene changes at the end of that frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { progress = 0.9f };
            EngineHost.QueueSceneLoad(sceneName, operation);
            return operation;
        }
    }
}
