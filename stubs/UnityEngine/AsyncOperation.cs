// Stand-in for the Unity engine (UnityEngine.AsyncOperation): not Unity's code.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation { get; set; } = true;
        public float progress { get; internal set; }
        public virtual bool isDone { get; internal set; }
    }
}
