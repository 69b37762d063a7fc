// Stand-in for the Unity engine (UnityEngine.Behaviour): not Unity's code, only what the game calls.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }
}
