// Stand-in for the Unity engine (UnityEngine.Canvas): not Unity's code; nothing is drawn.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }
}
