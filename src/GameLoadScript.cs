using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//加载场景脚本
public class GameLoadScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }


}
