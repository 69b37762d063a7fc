using UnityEngine;

/// <summary>
/// 属性类型标记
/// </summary>
public class KingAttriScript : MonoBehaviour {

    /// <summary>
    /// The skill this panel shows. CreatAtt sets it and the upgrade button reads it to know which
    /// skill to raise.
    /// </summary>
    public AttributeEnum AttKing { get; set; }
}
