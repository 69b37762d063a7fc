/*
 * Gathers helper methods behind a lazily created singleton. They read a Transform's
 * Inspector-style Euler angles, compute the corners of a camera's view at a given depth, roll a
 * percentage, instantiate UI prefabs from Resources, toggle objects and UI components, and give
 * access to a JSON controller. Toggling components and setting sprites go through
 * UIManagerScript-based helpers. These helpers are created on first use and kept for later calls.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
public class MyToolsScript
{
    #region  单例模式

    private static MyToolsScript _intance;
    public static MyToolsScript Instance
    {
        get
        {
            if (_intance == null)
            {
                _intance = new MyToolsScript();
            }
            return _intance;
        }
    }
    #endregion

    #region  得到物体的欧拉数值

    public Vector3 GetInspectorRotationValueMethod(Transform transform)
    {
        // Reads the rotation the Inspector shows, which can differ from localEulerAngles (370
        // instead of 10, for example). It does this by calling Transform's non-public
        // rotationOrder property and GetLocalEulerAngles method through reflection.
        Type type = transform.GetType();
        object _rotationOrder = type.GetProperty("rotationOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(transform, null);
        // The returned vector is turned into text of the form "(x, y, z)", so the values keep only
        // the precision ToString prints; the first Remove drops the opening parenthesis.
        string angles = type.GetMethod("GetLocalEulerAngles", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(transform, new object[] { _rotationOrder }).ToString().Remove(0, 1);
        // Dropping the closing parenthesis and splitting on commas leaves three parts. Each part
        // after the first has a leading space, which float.Parse accepts.
        string[] values = angles.Remove(angles.Length - 1, 1).Split(',');
        // The values are written with a dot in every culture, so they are read the same way.
        return new Vector3(float.Parse(values[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(values[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(values[2], System.Globalization.CultureInfo.InvariantCulture));
    }
    #endregion

    #region  根据摄像机的距离得到屏幕四个角的向量位置
    /// <summary>
    /// Returns the corners of the view rectangle at the given distance along the camera's forward
    /// axis. The method relies on fieldOfView, so it fits only a perspective camera.
    /// </summary>
    public Vector3[] GetCameraFovPositionByDistance(Camera cam, float distance)
    {
        Vector3[] points = new Vector3[4];
        float fov = (cam.fieldOfView / 2) * Mathf.Deg2Rad;
        float asp = cam.aspect;

        // Half-height is the distance times the tangent of half the vertical field of view, and
        // half-width is that times the aspect. At 60 degrees, a distance of 10 and an aspect of
        // 16/9, y is about 5.77 and x about 10.26.
        float y = distance * Mathf.Tan(fov);
        float x = y * asp;
        Transform ca = cam.transform;

        //左上
        points[0] = ca.position - ca.right * x;
        points[0] += ca.up * y;
        points[0] += ca.forward * distance;
        //右上
        points[1] = ca.position + ca.right * x;
        points[1] += ca.up * y;
        points[1] += ca.forward * distance;
        //左下
        points[2] = ca.position - ca.right * x;
        points[2] -= ca.up * y;
        points[2] += ca.forward * distance;
        //右下
        points[3] = ca.position + ca.right * x;
        points[3] -= ca.up * y;
        points[3] += ca.forward * distance;
        return points;
    }
    #endregion

    #region  概率方法

    /// <summary>
    ///  概率方法
    /// </summary>
    /// <param name="_probability">百分比</param>
    /// <returns></returns>
    public bool Probability(int _probability)
    {
        // Range(0, 100) yields 0 to 99, so 0 never succeeds and 100 always does.
        if (UnityEngine.Random.Range(0, 100) < _probability)
        {
            return true;

        }
        return false;

    }
    #endregion
    #region  动态释放UGUI UI界面
    // /// <summary>
    // /// 释放UGUI UI界面
    // /// 资源路径Resources/UI
    // /// </summary>
    public void CreatLoadSceneUGUI(SceneNameEnum targetSceneName, UINameEnum _uiname)
    {
        // Right after this page is created, the object tagged LoadScene must hold a
        // LoadGameScript. The new page is in the scene at once, so it can be that object.
        UnityEngine.Object.Instantiate(Resources.Load("UI/UIPage/" + _uiname.ToString()));
        GameObject.FindGameObjectWithTag("LoadScene").GetComponent<LoadGameScript>().SceneLoad(targetSceneName);

    }
    // /// <summary>
    // /// 释放UGUI UI界面
    // /// 资源路径Resources/UI
    // /// </summary>
    public GameObject CreatUGUI(UINameEnum _uiname)
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/UIPage/" + _uiname.ToString()));
    }
    // /// <summary>
    // /// 释放UGUI UI界面
    // /// 资源路径Resources/UI
    // /// </summary>
    public GameObject CreatUGUI(GameObject _canvas, UINameEnum _uiname)
    {
        // Unlike the overload without a parent, this one loads from UI/ rather than UI/UIPage/.
        // SetParent keeps the object's world position.
        GameObject newGameObjct = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/" + _uiname.ToString()));
        newGameObjct.transform.SetParent(_canvas.transform);
        return newGameObjct;
    }
    // /// <summary>
    // /// 释放UGUI UI界面
    // /// 资源路径自定义
    // /// </summary>
    public GameObject CreatUGUI(GameObject _parent, string path, UINameEnum _uiname, Vector3 _uipos)
    {
        // path is joined directly to the enum name, so it must end with a slash to name a folder.
        // The prefab root needs a RectTransform or the next line throws, and the z of _uipos is
        // dropped in the 2D anchoredPosition.
        GameObject ui_Prefab = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path + _uiname.ToString()), _parent.transform);
        ui_Prefab.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;
        return ui_Prefab;
    }

    /// <summary>
    /// 释放UGUI UI界面
    /// 资源路径自定义
    /// </summary>
    public GameObject CreatUGUI(GameObject _parent, GameObject uiGameObject, Vector3 _uipos)
    {
        GameObject ui_Prefab = UnityEngine.Object.Instantiate(uiGameObject, _parent.transform);
        ui_Prefab.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;
        return ui_Prefab;
    }
    // /// <summary>
    // /// 释放UGUI UI界面
    // /// 资源路径自定义
    // /// </summary>
    public GameObject CreatUGUI(GameObject _parent, string path, Vector3 _uipos)
    {
        GameObject ui_Prefab = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path), _parent.transform);
        ui_Prefab.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;
        return ui_Prefab;
    }
    // /// <summary>
    // /// 释放UGUI UI界面
    // /// 资源路径自定义
    // /// </summary>
    public GameObject CreatUGUI(string UIurl)
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>(UIurl));
    }

    #endregion
    #region UI显示和隐藏

    /// <summary>
    /// 控制显示和隐藏
    /// </summary>
    /// <param name="_showOrHide">显示或隐藏</param>
    /// <param name="_uiGameObject">控制物体</param>
    public void GameObjectShowOrHide(bool _showOrHide, params GameObject[] _uiGameObject)
    {
        // A null entry throws and leaves the later entries unchanged.
        for (int i = 0; i < _uiGameObject.Length; i++)
        {
            _uiGameObject[i].SetActive(_showOrHide);
        }
    }
    #endregion

    #region 设置UI组件的启用或禁用
    private UIManagerScript butt_Parent;
    private UIManagerScript image_Parent;
    /// <summary>
    /// Only Button and Image take effect; any other type does nothing. Both helpers are created on
    /// the first call, reused afterwards, and end in the base UIManagerScript method.
    /// </summary>
    public void UISetEnable(Type _uiType, bool _showOrHide, params Transform[] _ui)
    {
        if (butt_Parent == null)
        {
            butt_Parent = new UIManagerScript();
        }
        if (image_Parent == null)
        {
            image_Parent = new UIButtonScript();
        }
        if (_uiType == typeof(Button))
        {
            butt_Parent.UISetEnable(_uiType, _showOrHide, _ui);
        }
        if (_uiType == typeof(Image))
        {
            image_Parent.UISetEnable(_uiType, _showOrHide, _ui);
        }
    }
    private UIImageScript _image;
    public void UIImageSetSprite(Sprite[] _sprrte_Arr, params Transform[] ui_obj)
    {
        if (_image == null)
        {
            _image = new UIImageScript();
        }
        // Sprite i goes to the Image on ui_obj[i], so ui_obj needs at least as many entries as the
        // sprite array.
        _image.SetImageSprite(_sprrte_Arr, ui_obj);
    }

    #endregion 

    #region Json存取
    private MyLitJosnControllerScript jsonController;
    public MyLitJosnControllerScript JsonController
    {
        get
        {
            if (jsonController == null)
            {
                jsonController = new MyLitJosnControllerScript();
            }
            return jsonController;
        }
    }
    public void CreatJson()
    {
        JsonController.CreatJsonFile();
    }
    #endregion
}
