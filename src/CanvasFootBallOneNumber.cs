/*
 * Each frame this sets its Canvas sortingOrder to 100 while
 * GameControllerScript.Instance.FootBallMove is true and to 0 otherwise, and it writes only when
 * the value differs.
 */
using UnityEngine;

public class CanvasFootBallOneNumber : MonoBehaviour
{
    private Canvas canvas;
    void Start()
    {
        canvas = transform.GetComponent<Canvas>();
    }

    void Update()
    {
          if (GameControllerScript.Instance.FootBallMove)
        {
              if (canvas.sortingOrder == 100)
              {
                  return;
              }
              else
              {
                  canvas.sortingOrder = 100;
              }
        }
        else
        {
            if (canvas.sortingOrder == 0){
                return;
            }
            else
            {    
                canvas.sortingOrder = 0;
            }
        }
    }
}
