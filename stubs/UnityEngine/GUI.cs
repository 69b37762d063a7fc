// Stand-in for the Unity engine (UnityEngine.GUI): not Unity's code. There is no input here, so no
// button is ever pressed.
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
    }
}
