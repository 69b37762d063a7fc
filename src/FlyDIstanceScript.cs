/*
 * Fills the level progress bar: Start computes and shows the level's target distance, and while
 * the ball moves Update sets the bar to the ball's Z divided by that distance.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlyDIstanceScript : MonoBehaviour {

    float EndLevelDistance;        //关卡显示的数值

    Text  showCurrentLevelDistance; //当前路线

    Image progress;

    //方法最外层 获取足球的飞行轨迹
    float ballPosZ;              
   //获取位置相当于当前时间获取

    // Use this for initialization

    void Start()
    {

        //获取进度条对象
        progress = transform.Find("Progress").GetComponent<Image>();

        // Level 1 targets 360 and each further level adds 15, so level 5 targets 420.
        EndLevelDistance =  (GameControllerScript.Instance.LevelNum-1) * 15 + 360;
        showCurrentLevelDistance = transform.Find("EndLevelNumText").GetComponent<Text>();
        showCurrentLevelDistance.text = EndLevelDistance.ToString();
 
	}

	// Update is called once per frame
	void Update () {
       

		//根据足球Z相应速度增加
        if (GameControllerScript.Instance.FootBallMove)
        {
            ballPosZ = GameObject.FindGameObjectWithTag("Ball").transform.position.z;
            // At level 1, a ball at Z 180 fills half the bar.
            progress.fillAmount = ((1 / EndLevelDistance) * ballPosZ);
        }

	}


    

}
