using System;
using ProtoBuf;
using HouseClient;

namespace Evsaria.House.Erp.Common
{
   /// <summary>
   /// 同意加入门店请求
   /// </summary>
    [Obsolete()]
    [ProtoContractAttribute]
    public class AgreeJoinCompanyReq
    {
       /// <summary>
       /// 门店ID
       /// </summary>
        [ProtoMember(1)]
        public int CompanyId;

        /// <summary>
       /// 用户Id
       /// </summary>
        [ProtoMember(2)]
        public int UserId;
    }
}
