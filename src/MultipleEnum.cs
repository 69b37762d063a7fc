/// <summary>
/// 通关红包倍数
/// </summary>
public enum MultipleEnum
{
    TwoMultiple,
    ThreeMultiple,
    SiexMultiple,
    EngitMultiple,
    TenMultiple
}
