/// <summary>
/// 表格数据的一行,按字段名赋值
/// </summary>
public interface IReader
{
    string this[string fieldName] { set; }
}
