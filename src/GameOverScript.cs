/*
 * Decides when a shot has ended and whether the level was passed. Every physics step, while
 * FootBallMove is set and the ball is below y 50 and beyond z 50, GameOver records a position and
 * compares it again 0.1 s later. If the two match, the shot ends: FlyDistance is set, the level
 * either advances or fails, and the win or lose canvas opens. Gold is added in both cases.
 * Collisions play a sound clip. PalyVodeo uses a PlayerPrefs counter to decide when to show a
 * full-screen ad.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
    float timerCD = 0.1f;
    float timer;
    bool recordBollPos = true;
    public Rigidbody rig;
    Vector3 UpPos;
    /// <summary>
    /// Counts stay callbacks from all contacts and is never reset. After 120 of them the Rigidbody
    /// is removed so the ball stops being simulated.
    /// </summary>
    int collisionStayCount;
    int EndLevelDistance;
    private void Start()
    {
        Application.targetFrameRate = 60;
    }
    private void FixedUpdate()
    {
        // 弹跳判定方法
        GameOver();
    }
    private void OnCollisionEnter(Collision collision)
    {
        // 播放来自鸟的声音
        AudioSourceFootBallScript.musicClip_Action(4);
    }
    private void OnCollisionStay(Collision collision)
    {
        collisionStayCount++;
        if (collisionStayCount >= 120)
        {
            Destroy(transform.GetComponent<Rigidbody>());
        }
        rig.drag = 0.5f;

    }
    public int countPlayNum
    {
        get
        {
            // Seeds the key with 0 on first read so GetInt always finds a stored value.
            if (!PlayerPrefs.HasKey("countPlayNumASa"))
            {
                PlayerPrefs.SetInt("countPlayNumASa", 0);
            }
            return PlayerPrefs.GetInt("countPlayNumASa");
        }
        set
        {
            PlayerPrefs.SetInt("countPlayNumASa", value);
        }
    }
    /// <summary>
    /// 判断小球停止运动的条件，来确定小球是否通关
    /// 小球通关条件：小球达到一定的距离（多少米）
    /// </summary>
    private void GameOver()
    {
        // Example: LevelNum 4 needs 360 + 45 = 405 units along z.
        EndLevelDistance = 360 + ((GameControllerScript.Instance.LevelNum - 1) * 15);
        if (GameControllerScript.Instance.FootBallMove)
        {
            if (transform.position.y <= 50 && transform.position.z >= 50)
            {
                if (recordBollPos)
                {
                    UpPos = transform.position;
                    recordBollPos = false;
                }
                timer += Time.deltaTime;
                if (timer >= timerCD)
                {
                    // Unity's Vector3 == compares within a small tolerance, so a ball that has
                    // barely moved in 0.1 s counts as stopped.
                    if (UpPos == transform.position)
                    {
                        GameControllerScript.Instance.FootBallMove = false;
                        // 判断通关条件
                        GameControllerScript.Instance.FlyDistance = (int)transform.position.z;
                        Debug.Log("飞行通关距离" + transform.position.z);
                        Debug.Log("本关的通关条件" + EndLevelDistance);
                        if (transform.position.z >= EndLevelDistance)
                        {
                            UnityDoDesSingle<StatisticsManager>.Get.FinishLevel(GameControllerScript.Instance.LevelNum);
                            // The level is raised before the win canvas opens, so that canvas sees
                            // the next level number.
                            GameControllerScript.Instance.LevelNum = GameControllerScript.Instance.LevelNum + 1;
                            // 保存金币
                            GameControllerScript.Instance.GoldNum += GameControllerScript.Instance.AGetGold;
                            // 摧毁地板
                            GameControllerScript.Instance.FlyDistance = 0;
                            MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinRedPackageCanvas);
                            GameControllerScript.Instance.OnDayAccomplishLevel++;
                        }
                        else
                        {
                            MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingLoseCanvas);
                            // 保存金币
                            GameControllerScript.Instance.GoldNum = GameControllerScript.Instance.GoldNum + GameControllerScript.Instance.AGetGold;
                            // 摧毁地板
                            GameControllerScript.Instance.FlyDistance = 0;
                            UnityDoDesSingle<StatisticsManager>.Get.FailLevel(GameControllerScript.Instance.LevelNum);
                        }
                    }
                    // After each 0.1 s window the sample is re-armed, whether or not the ball
                    // stopped.
                    recordBollPos = true;
                    timer = 0;
                }
            }
        }
    }
    /// <summary>
    /// Levels 1 to 5 never show the ad, and level 6 shows it on every call. Above level 6, each
    /// call raises the stored counter and the ad shows every third call. For example, at level 7
    /// the counter goes 1, 2, 3, the ad shows and the counter resets to 0.
    /// </summary>
    public void PalyVodeo()
    {
        if (GameControllerScript.Instance.LevelNum <= 5)
        {
            return;
        }
        if (GameControllerScript.Instance.LevelNum > 6)
        {
            countPlayNum += 1;
        }
        if (GameControllerScript.Instance.LevelNum == 6 || countPlayNum >= 3)
        {
            countPlayNum = 0;
            CSJAdvController._instance.ShowExpressFullScreenVideoAd();
            GameControllerScript._fullScreen = 0;
        }
    }
}
