/*
 * Makes the camera follow the object tagged "Ball" at the offset the two had at Start, applied in
 * LateUpdate so the camera moves after the ball has been updated that frame. Start also sets the
 * frame-rate target to 60 and sets GameControllerScript.startLoadCount. CameraMoveBall logs the
 * angle between the starting and the current camera-to-ball direction.
 */
using UnityEngine;

public class CameraMoceScript : MonoBehaviour
{
    Transform ball;
    Vector3 dis;
    public bool rigibodyMove;
    Vector3 starDirectionBall;
    bool weatherMoveBallDown;
    public bool WeatherMoveBallDown { set { weatherMoveBallDown = value; } }
    private void Start()
    {
        GameControllerScript.startLoadCount = 1;
        Application.targetFrameRate = 60;
        // An object tagged "Ball" must exist at Start; without it the lookup returns null and
        // Start throws.
        ball = GameObject.FindGameObjectWithTag("Ball").transform;
        // 获取本身与小球的移动距离
        starDirectionBall = (ball.position - transform.position);
        // The offset is captured once; later rotation of the camera or the ball does not change
        // it.
        dis = transform.position - ball.position;
    }
    private void LateUpdate()
    {
        transform.position = ball.position + dis;
    }
    public void CameraMoveBall()
    {
        // 每一帧的方向向量
        Debug.Log(Vector3.Angle(starDirectionBall, ball.position - transform.position));
        if (MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y < 0)
        {
            float Mx = Vector3.Angle(starDirectionBall, ball.position - transform.position);
            float Cy = MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y;
        }
        else if (MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y > 0)
        {
            float Cy = Mathf.Abs(MyToolsScript.Instance.GetInspectorRotationValueMethod(transform).y);
            float My = Mathf.Abs(MyToolsScript.Instance.GetInspectorRotationValueMethod(ball).y);
        }
    }
}
