// Stand-in for the Unity engine (UnityEngine.Debug): not Unity's code; writes to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { EngineHost.Write("Log", message); }
        public static void LogError(object message) { EngineHost.Write("Error", message); }
        public static void LogException(Exception exception) { EngineHost.Write("Exception", exception); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
