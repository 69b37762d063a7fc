/*
 * Adds nothing to UIManagerScript: its override passes every call straight to the base method.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class UIButtonScript : UIManagerScript
{

    public override void UISetEnable(Type _UIType, bool closeOrOpen, Transform[] _ui)
    {
        base.UISetEnable(_UIType, closeOrOpen, _ui);

    }
}
