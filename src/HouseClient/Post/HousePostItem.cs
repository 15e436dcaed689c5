using System;

namespace HouseClient
{
    /// <summary>
    /// 一条发布记录（本地数据库 HousePostTable 的一行）：哪条房源（HouseId）用哪个网站账号发的、
    /// 何时、标题、网站上的地址和编号（DataId），是否成功（SuccType：1 成功，0 失败，失败时 Url 为原因）。
    /// </summary>
    public class HousePostItem
    {
        public int HouseId;
        public int UserId;
        public int SiteId;
        public string AccountName;
        public string Title;
        public string Url;
        public string DataId;
        public DateTime PostTime;
        public int SuccType;
    }
}
