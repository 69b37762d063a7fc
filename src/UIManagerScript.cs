/*
 * Holds the base UISetEnable, which the subclasses and MyToolsScript use to switch the enabled
 * flag of one kind of UI component on a set of transforms.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 管理UI的脚本，父类方法
/// </summary>
public class UIManagerScript
{
    /// <summary>
    /// 关闭按钮组件
    /// </summary>
    /// <param name="Type"></param>
    /// <param name="closeOrOpen"></param>
    public virtual void UISetEnable(Type _UIType, bool closeOrOpen, Transform[] _ui)
    {
        if (_ui == null)
        {
            Debug.Log("未找到组件");
        }
        // Only Button and Image are handled, and any other type changes nothing. Each transform
        // must carry the matching component, or the loop throws.
        if (_UIType == typeof(Button))
        {
            for (int i = 0; i < _ui.Length; i++)
            {
                _ui[i].transform.GetComponent<Button>().enabled = closeOrOpen;
            }
        }
        if (_UIType == typeof(Image))
        {
            for (int i = 0; i < _ui.Length; i++)
            {
                _ui[i].transform.GetComponent<Image>().enabled = closeOrOpen;
            }
        }
    }
}
