using ProtoBuf;
namespace Evsaria.House.Erp.Common
{
    ///<summary>
    /// 获取基本信息请求包(H2005)
    ///</summary> 
    [ProtoContract]
    public class GetUserInfoReq
    {
        ///<summary>
        ///手机号码
        ///</summary> 
        [ProtoMember(1)]
        public string MobileNO;
    }
}
