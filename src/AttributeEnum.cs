/// <summary>
/// 属性类型
/// </summary>
public enum AttributeEnum
{
    Force,
    Speed,
    Elasticity,
    OFFLine
}
