using ProtoBuf;
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 更新公司房源配置请求包
    /// </summary>
    [ProtoContract]
    [System.Obsolete]
    public class UpdateCompanyHouseConfigReq
    {
        /// <summary>
        /// 公司房源配置
        /// </summary>
        [ProtoMember(1)]
        public CompanyHouseConfig CompanyHouseConfig;
    }
}
