namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 列表(DataGridView.Tag)的附加数据
    /// </summary>
    public class DataGridViewTag
    {
    }
}
