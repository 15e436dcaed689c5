using ProtoBuf;
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 获取基本信息响应包
    /// </summary>
    [ProtoContract]
    public class GetUserInfoResp
    {
        /// <summary>
        /// GetUserInfoResultEnum
        /// </summary>
        [ProtoMember(1)]
        public GetUserInfoResultEnum Result;
        /// <summary>
        /// SimpleUserInfo
        /// </summary>
        [ProtoMember(2)]
        public SimpleUserInfo UserInfo;
    }
}
