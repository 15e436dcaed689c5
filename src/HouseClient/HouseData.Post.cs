namespace HouseClient
{
    /// <summary>
    /// 从网站账号导入的房源带上它在该网站上的发布记录（哪个账号、网址、编号），保存房源时一并记入。
    /// </summary>
    public partial class HouseData
    {
        /// <summary>导入时生成的发布记录；站点不在发布网站列表中时为 null</summary>
        public HousePostItem PostItem;
    }
}
