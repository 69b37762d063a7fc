// Stand-in for the Unity engine (UnityEngine.Rect): not Unity's code, only what the game calls.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
