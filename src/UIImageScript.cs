/*
 * Extends UIManagerScript with SetImageSprite, which gives the Image on each listed transform the
 * sprite at the same index; UISetEnable only forwards to the base.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIImageScript : UIManagerScript
{
    public override void UISetEnable(Type _UIType, bool closeOrOpen, Transform[] _ui)
    {
        base.UISetEnable(_UIType, closeOrOpen, _ui);
    }
    public void SetImageSprite(Sprite[] _sprite_arr, params Transform[] ui_obj)
    {
        for (int i = 0; i < _sprite_arr.Length; i++)
        {
            ui_obj[i].transform.GetComponent<Image>().sprite = _sprite_arr[i];
        }
    }
}
