using ProtoBuf;
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    ///删除指定公司
    /// </summary>
    [System.Obsolete]
    [ProtoContract]
    public class UpdateCompanyIsDeleteResp
    {
        /// <summary>
        ///UpdateCompanyIsDeleteResultEnum
        /// </summary>
        [ProtoMember(1)]
        public UpdateCompanyIsDeleteResultEnum Result;
    }
}
