using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 用户简要信息
    /// </summary>
    [ProtoContract]
    public class SimpleUserInfo
    {
        [ProtoMember(1)]
        public int UserId;
        [ProtoMember(2)]
        public string UserName;
        [ProtoMember(3)]
        public string DisplayName;
        [ProtoMember(4)]
        public string MobileNO;
    }
}
