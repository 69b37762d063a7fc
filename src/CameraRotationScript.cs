/*
 * Tilts the camera pitch in two phases, each started by a setter and stopped by the flag clearing
 * itself. While WeatherRotationDown is set, the camera pitches down at 100° per second until the
 * pitch passes 25. While WeatherRotationUP is set, it pitches back at 10° per second until the
 * pitch drops below its value at Start. Pitch is read through
 * MyToolsScript.GetInspectorRotationValueMethod.
 */
using DG.Tweening;
using UnityEngine;

public class CameraRotationScript : MonoBehaviour
{
    float cameraStarRotation_X;
    float cameraMaxRotation_X = 25f;
    bool weatherRotationUP;
    bool weatherRotationDown;
    public bool WeatherRotationUP { set { weatherRotationUP = value; } }
    public bool WeatherRotationDown { set { weatherRotationDown = value; } }
    private void Start()
    {
        cameraStarRotation_X = MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x;
    }
    private void LateUpdate()
    {
        // The outer check lets the down phase run only while the pitch is at or below the limit.
        // The flag clears on the first frame the pitch overshoots it.
        if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x <= cameraMaxRotation_X)
        {
            if (weatherRotationDown)
            {
                transform.Rotate(new Vector3(1, 0, 0), 100 * Time.deltaTime);
                if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x > cameraMaxRotation_X)
                {
                    weatherRotationDown = false;
                }
            }
        }
        // 相机转正
        if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x >= cameraStarRotation_X)
        {
            // The up phase runs only while the pitch is at or above the starting pitch, so it
            // stops just below that value.
            if (weatherRotationUP)
            {
                transform.Rotate(new Vector3(-1, 0, 0), 10 * Time.deltaTime);
                if (MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).x < cameraStarRotation_X)
                {
                    weatherRotationUP = false;
                }
            }
        }
    }
}
