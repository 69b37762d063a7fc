// Stand-in for the Unity engine (UnityEngine.AudioSource): not Unity's code; no sound, it logs.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource.PlayOneShot " + (clip == null ? "null" : clip.name)); }
    }
}
