/*
 * Wires the Button on this object so that a click destroys the button's parent object and
 * everything under it.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseSInginPackaheScript : MonoBehaviour
{
    private Button closeSinginPackage_But;
    private void Start()
    {
        closeSinginPackage_But = transform.GetComponent<Button>();
        closeSinginPackage_But.onClick.AddListener(CloseSin);
    }
    private void CloseSin()
    {
        UnityEngine.Object.Destroy(transform.parent.gameObject);
    }
}
