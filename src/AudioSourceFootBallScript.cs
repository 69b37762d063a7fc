/*
 * Plays one of four sound clips through the AudioSource on the same object whenever other code
 * invokes the static musicClip_Action with a number.
 */
using UnityEngine;

public class AudioSourceFootBallScript : MonoBehaviour
{
    public AudioClip HeCai_audioclip;
    public AudioClip ShaoZi_audioclip;
    public AudioClip TiQiu_audioclip;
    public AudioClip LuoDI_audioclip;
    private AudioSource _aud;
    public static System.Action<int> musicClip_Action;
    void Start()
    {
        _aud = transform.GetComponent<AudioSource>();
        // This static hook is rebound by each instance's Start, so the last instance to start is
        // the one that plays, and it stays null until then.
        musicClip_Action = (clipNumber)=>
        {
            // Numbers 1 to 4 pick the clips in field order, and any other number plays nothing.
            switch (clipNumber)
            {
                 case 1:
                    _aud.PlayOneShot(HeCai_audioclip);
                     break;
                 case 2:
                    _aud.PlayOneShot(ShaoZi_audioclip);
                     break;
                 case 3:
                    _aud.PlayOneShot(TiQiu_audioclip);
                     break;
                 case 4:
                     _aud.PlayOneShot(LuoDI_audioclip);
                     break;
            }
        };
    }
}
