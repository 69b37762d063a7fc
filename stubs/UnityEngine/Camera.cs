// Stand-in for the Unity engine (UnityEngine.Camera): not Unity's code; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float aspect { get; set; } = 9f / 16f;

        /// <summary>The camera of the object tagged MainCamera.</summary>
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }
    }
}
