using System;
using ProtoBuf;
using HouseClient;

namespace Evsaria.House.Erp.Common
{
   /// <summary>
   /// 同意加入门店响应
   /// </summary>
    [Obsolete()]
    [ProtoContractAttribute]
    public class AgreeJoinCompanyResp
    {
       /// <summary>
       /// 结果
       /// </summary>
        [ProtoMember(1)]
        public AgreeJoinCompanyResultEnum Result;
    }
}
