using System.Collections.Generic;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 写字楼信息。
    /// </summary>
    [ProtoContract]
    public class OfficeData
    {
        public OfficeData()
        {
            BaseService = new List<string>();
        }

        [ProtoMember(1)]
        public string Type;
        /// <summary>写字楼级别</summary>
        [ProtoMember(2)]
        public string PropertyGrade;
        [ProtoMember(3)]
        public List<string> BaseService;
    }
}
