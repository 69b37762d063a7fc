// Stand-in for the Unity engine (UnityEngine.Time): not Unity's code, only what the game calls.
namespace UnityEngine
{
    /// <summary>Game time: EngineHost advances it by one fixed step of 1/60 s a frame.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 1f / 60f;
        public static int frameCount { get; internal set; }
    }
}
