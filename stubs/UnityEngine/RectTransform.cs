// Stand-in for the Unity engine (UnityEngine.RectTransform): not Unity's code, only what the game calls.
namespace UnityEngine
{
    /// <summary>A UI transform; anchoredPosition is kept as the local position's x and y.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
