/*
 * Shows a badge with the number of accomplished daily tasks, or hides it when that number is not
 * positive. Awake publishes Refre through the static RefreshTaskNumberRed, so other code can
 * refresh the badge.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class NewAccomplisTaskScript : MonoBehaviour
{
    Text numText;
    public static Action RefreshTaskNumberRed;
    private void Awake()
    {
        numText = transform.Find("AccomplishImage/ShowAccNumText").GetComponent<Text>();
        RefreshTaskNumberRed = () =>
        {
            Refre();
        };
    }
    void Start()
    {
        // Assigning the property to itself runs its setter with the unchanged value.
        GameControllerScript.Instance.HaveNewTaskAccomplish = GameControllerScript.Instance.HaveNewTaskAccomplish; 
    }
    public void Refre()
    {
        if (GameControllerScript.Instance.HaveNewTaskAccomplish > 0)
        {
            transform.Find("AccomplishImage").gameObject.SetActive(true);
            numText.text = GameControllerScript.Instance.HaveNewTaskAccomplish.ToString();
        }
        else
        {
            transform.Find("AccomplishImage").gameObject.SetActive(false);
        }
    }
}
