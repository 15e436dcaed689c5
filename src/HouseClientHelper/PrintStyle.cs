namespace HouseClientHelper
{
    /// <summary>
    /// 打印房源单的版式，与打印窗口中版式下拉框的顺序相同。
    /// </summary>
    public enum PrintStyle
    {
        Style1 = 0,
        Style2,
        Style3,
        Style4,
        Style5,
        Style6
    }
}
