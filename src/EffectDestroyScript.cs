/*
 * Destroys its GameObject three seconds after Start by calling DestroyThisEffect by name.
 */
using UnityEngine;

public class EffectDestroyScript : MonoBehaviour
{
    void Start()
    {
        Invoke("DestroyThisEffect", 3);
    }
    public void DestroyThisEffect()
    {
        Destroy(gameObject);
    }
}
