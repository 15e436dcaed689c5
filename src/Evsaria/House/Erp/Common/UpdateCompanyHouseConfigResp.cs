using ProtoBuf;
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 更新公司房源配置响应包
    /// </summary>
    [ProtoContract]
    [System.Obsolete]
    public class UpdateCompanyHouseConfigResp
    {
        /// <summary>
        /// ErpRespResultEnum
        /// </summary>
        [ProtoMember(1)]
        public ErpRespResultEnum Result;
    }
}
