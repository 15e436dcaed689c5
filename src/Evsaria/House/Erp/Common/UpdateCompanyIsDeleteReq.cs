using ProtoBuf;
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    ///删除指定公司
    /// </summary>
    [ProtoContract]
    [System.Obsolete]
    public class UpdateCompanyIsDeleteReq
    {     
        /// <summary>
        ///公司ID
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;
        ///<summary>
		///密码
        ///</summary> 
        [ProtoMember(2)]
        public  string Pwd;
    }
}
