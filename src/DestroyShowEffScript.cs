/*
 * Destroys its own object once the assigned animation clip's length, in seconds, has passed since
 * Start.
 */
using UnityEngine;

public class DestroyShowEffScript : MonoBehaviour
{
    public AnimationClip clip;
    void Start()
    {
        Invoke("DestroyEFF",clip.length);
    }
    void DestroyEFF()
    {
        Destroy(this.gameObject);
    }
}
