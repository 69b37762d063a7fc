// Stand-in for the Unity engine (UnityEngine.GUI): not Unity's code. There is no input here: a button
// is pressed only through GUI.Press, which is NOT a Unity member.
namespace UnityEngine
{
    public static class GUI
    {
        /// <summary>Not a Unity member: the host sets a button's text, and the next GUI.Button drawn with that text (on the next frame) is pressed, once.</summary>
        public static string Press;

        public static bool Button(Rect position, string text)
        {
            if (text != Press) return false;
            Press = null;
            return true;
        }
    }
}
