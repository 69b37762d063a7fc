/*
 * Swings the pointer's local z angle between -maxAngle and maxAngle each frame until PlayGame
 * freezes it, scores the final angle and launches the ball tagged Ball along it.
 */
using UnityEngine;

/// <summary>
/// 方向盘指针: 左右摆动,点击后按指针角度踢球
/// </summary>
public class PointerMoveScript : MonoBehaviour
{
    /// <summary>
    /// 最大摆动角度
    /// </summary>
    public float maxAngle = 60f;
    /// <summary>
    /// 每秒摆动的角度
    /// </summary>
    public float swingSpeed = 120f;
    float angle;
    int swingDirection = 1;
    bool weatherSwing = true;

    void Update()
    {
        if (!weatherSwing)
        {
            return;
        }
        angle += swingDirection * swingSpeed * Time.deltaTime;
        if (Mathf.Abs(angle) >= maxAngle)
        {
            angle = Mathf.Clamp(angle, -maxAngle, maxAngle);
            swingDirection = -swingDirection;
        }
        transform.localEulerAngles = new Vector3(0, 0, angle);
    }

    /// <summary>
    /// 停止摆动并踢球: 指针在中间得0分(距离最远),越偏分数越高,最高5分
    /// </summary>
    public void PlayGame()
    {
        weatherSwing = false;
        GameControllerScript.Instance.FootBallMove = true;
        // With maxAngle 60, an angle of 25 gives 25/60*6 = 2.5, truncated to 2; only ±60 reaches
        // 6, which Min caps at 5. The last-but-one argument, 1 - score*0.1, therefore runs from
        // 1.0 down to 0.5.
        int pointerScore = Mathf.Min(5, (int)(Mathf.Abs(angle) / maxAngle * 6));
        // 指针向左摆(角度为正)球向左飞
        Vector3 direction = Quaternion.Euler(0, -angle, 0) * Vector3.forward;
        GameObject.FindGameObjectWithTag("Ball").GetComponent<BallMoveScript>().StarBallMove(direction, 1 - pointerScore * 0.1f, pointerScore);
    }
}
