/*
 * Creates a GameObject named after T with a T component on the first Get and keeps it across scene
 * loads with DontDestroyOnLoad.
 */
using UnityEngine;

/// <summary>
/// 不随场景销毁的单例
/// </summary>
public class UnityDoDesSingle<T> : MonoBehaviour where T : UnityDoDesSingle<T>
{
    private static T _instance;

    public static T Get
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }
}
