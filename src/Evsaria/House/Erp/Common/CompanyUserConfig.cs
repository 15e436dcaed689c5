using System.Collections.Generic;
using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 公司用户配置(房源列表显示的列)
    /// </summary>
    [ProtoContract]
    public class CompanyUserConfig
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int UserId;
        /// <summary>
        /// 列名 -> 是否显示
        /// </summary>
        [ProtoMember(3)]
        public Dictionary<string, bool> ColumnDic;
    }
}
