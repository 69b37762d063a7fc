/*
 * Launches the ball once per shot and stops its forward run at a target distance. StarBallMove
 * works out that distance from the level and the Force, Speed and Elastic levels, then scales it
 * by the pointer zone. It tilts the camera down through CameraRotationScript, applies one launch
 * force and tells CameraMoceScript the ball is moving. FixedUpdate freezes the height once the
 * ball reaches y 80. Once z passes the target it kills the velocity, lifts the freeze and pushes
 * the ball down and forward. Start must run first because it caches the rigidbody and the camera
 * script.
 */
using DG.Tweening;
using UnityEngine;

public class BallMoveScript : MonoBehaviour
{
    /// <summary>
    /// 根据 玩家等级和所带技能来确定小球原始发射距离
    /// </summary>
    [System.NonSerialized] public GameObject ball;
    public BallRotationScripts ballRotation;
    // 目标距离
    public int _targetDistance;
    //小球移动方向
    private Vector3 _balldDirection;
    private Rigidbody ballRig;
    private float ballSpeed;
    private CameraRotationScript cameraRotation_Script;
    private float a = 0.5f;
    /// <summary>
    /// The pointer zone for the current shot; it is -1 until StarBallMove runs.
    /// </summary>
    int pointerScore = -1;
    bool weatherMove = false;
    bool weatherCollder = false;
    /// <summary>
    /// One-shot flags, so the Y freeze is applied once and lifted once per shot.
    /// </summary>
    bool weatherDongJieY = true;
    bool weatherJieSuoY = true;
    private void Start()
    {
        cameraRotation_Script = Camera.main.transform.GetComponent<CameraRotationScript>();
        transform.position = Vector3.zero;
        ballRig = transform.GetComponent<Rigidbody>();
    }
    /// <summary>
    /// 根据玩家等级 来确定速度系数
    /// </summary>
    /// <returns></returns>
    float GetMoveSpeed()
    {
        // Example: LevelNum 5 gives 1 + 0.5 = 1.5.
        return 1 + (GameControllerScript.Instance.LevelNum * 0.1f);
    }
    /// <summary>
    /// 点击开始射击之后 一次性和别后的移动
    /// </summary>
    /// <param name="dir"></param>
    public void StarBallMove(Vector3 dir, float dynamics, int _pointer)
    {
        // 带着技能之后的飞行距离
        int forceNumber = GameControllerScript.Instance.Force; ;
        int speedNumber = GameControllerScript.Instance.Speed;
        int elasticNumber = GameControllerScript.Instance.Elastic; ;
        Debug.Log("Force  等级:" + forceNumber.ToString());
        Debug.Log("Force  等级:" + speedNumber.ToString());
        Debug.Log("Force  等级:" + elasticNumber.ToString());
        // 初始化飞机通关距离
        _targetDistance = 230 + (15 * (GameControllerScript.Instance.LevelNum - 1)) + forceNumber + speedNumber + elasticNumber;
        // 计算比例系数
        pointerScore = _pointer;
        // Example: level 3 with Force 2, Speed 1 and Elastic 0 gives 230 + 30 + 3 = 263. Pointer 2
        // gives 263 × 0.9 = 236.7, truncated to 236. Any pointer outside 0 to 5 keeps the full
        // distance.
        switch (pointerScore)
        {
            case 0:
                _targetDistance = (int)(_targetDistance * 1f);
                break;
            case 1:
                _targetDistance = (int)(_targetDistance * 0.95f);
                break;
            case 2:
                _targetDistance = (int)(_targetDistance * 0.9f);
                break;
            case 3:
                _targetDistance = (int)(_targetDistance * 0.85f);
                break;
            case 4:
                _targetDistance = (int)(_targetDistance * 0.8f);
                break;
            case 5:
                _targetDistance = (int)(_targetDistance * 0.7f);
                break;
            default:
                break;
        }
        _balldDirection = dir;
        cameraRotation_Script.WeatherRotationDown = true;
        transform.LookAt(_balldDirection);
        // 获取小球速度
        ballSpeed = GetMoveSpeed();
        // ForceMode.Force in a single call acts for one physics step. The horizontal parts scale
        // by 75 × ballSpeed, so level 5 gives 112.5 times dir.x. The vertical part is dir.y + 4 ×
        // LevelNum + 120.
        ballRig.AddForce(new Vector3(_balldDirection.x * 10 * 5 * ballSpeed * 1.5f, (_balldDirection.y + (4 * GameControllerScript.Instance.LevelNum)) + 120, _balldDirection.z * 10 * 5 * ballSpeed * 1.5f), ForceMode.Force);
        Camera.main.GetComponent<CameraMoceScript>().WeatherMoveBallDown = true;
        weatherMove = true;
    }
    /// <summary>
    /// Any contact ends the target-distance logic in FixedUpdate. The trail is removed only if the
    /// contact happens at y 5 or higher.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (transform.Find("EffectTuoWei(Clone)") != null)
        {
            if (transform.position.y >= 5)
            {
                Destroy(transform.Find("EffectTuoWei(Clone)").gameObject);
            }
        }
        weatherMove = false;
        ballRig.constraints = RigidbodyConstraints.None;
        ballRig.useGravity = true;
    }
    private void FixedUpdate()
    {
        // At y 80 the height is frozen once, so the ball cruises flat until it passes the target.
        if (transform.position.y >= 80)
        {
            if (weatherDongJieY)
            {
                ballRig.constraints = RigidbodyConstraints.FreezePositionY;
                weatherDongJieY = false;
            }
        }
        if (weatherMove)
        {
            // While the ball is past the target, each physics step zeroes the velocity and adds a
            // fresh impulse. The factor is 1 + Elastic × 0.01, so Elastic 10 gives 1.1. This
            // repeats until a collision clears weatherMove or the component is removed.
            if (transform.position.z >= _targetDistance)
            {
                if (transform.position.y <= 5 || weatherCollder)
                {
                    cameraRotation_Script.WeatherRotationUP = true;
                    ballRig.velocity = Vector3.zero;
                    if (transform.Find("EffectTuoWei(Clone)") != null)
                    {
                        Destroy(transform.Find("EffectTuoWei(Clone)").gameObject);
                    }
                    // Destroy is deferred to the end of the frame, so the lines below still run in
                    // this step.
                    Destroy(transform.GetComponent<BallMoveScript>());
                }
                ballRig.velocity = Vector3.zero;
                if (weatherJieSuoY)
                {
                    ballRig.constraints = RigidbodyConstraints.None;
                    weatherJieSuoY = false;
                }
                ballRig.AddForce(new Vector3(_balldDirection.x * (1 + GameControllerScript.Instance.Elastic * 0.01f), -(1 + GameControllerScript.Instance.Elastic * 0.01f), _balldDirection.z * (1 + GameControllerScript.Instance.Elastic * 0.01f)), ForceMode.Impulse);
                ballRig.useGravity = true;
            }
        }
    }
}
