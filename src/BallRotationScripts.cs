using UnityEngine;

public class BallRotationScripts : MonoBehaviour
{
    // 射线发光实现小球旋转
    // 物体的旋转和位移紧密联系
    // 角速度小球移动的速度
    // 指定物体(ball)添加一个子物体(Sphere)
    public Transform ball;
    // 上一次小球的位置
    Vector3 ballPos;
    // 当前小球位置
    Vector3 currentBallPos;
    /// <summary>
    /// Only the Z change between frames is kept, used as the X rotation axis.
    /// </summary>
    Vector3 chiValue;
    private void Update()
    {
        // // 2）实时获取ball的位置
        currentBallPos = ball.position;
        // // 3）读取每一帧  当前位置 - 上一次的位置
        if (ballPos != Vector3.zero)
        {
            chiValue = new Vector3(currentBallPos.z, 0, 0) - new Vector3(ballPos.z, 0, 0);
        }
        // // 4）保存一下 上一次的位置  把上一次的位置赋值为当前帧的位置
        ballPos = currentBallPos;
        // // 持续小球滚动的条件。
        if (ball.position.y >= 1)
        {
            // 角速度
            transform.Rotate(chiValue, 20);
        }
    }
}
