/*
 * Declares protobuf-net request and response messages for ERP operations: setting a level on a
 * company's houses, listing joined companies (marked obsolete), deleting a company, and deleting a
 * company from global to pool. Each ProtoMember number is the field's wire tag, so the numbers
 * must stay fixed for existing senders and readers. Members without the attribute are not
 * serialized.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 房源等级设置请求
    /// </summary>
    [ProtoContract]
    public class HouseLevelSetReq
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public HouseLevelEnum HouseLevel;
        [ProtoMember(3)]
        public List<int> HouseIdList;
        /// <summary>
        /// 请求合法性
        /// </summary>
        public bool IsValid
        {
            // For example, CompanyId 5 with HouseIdList [3] is valid, while CompanyId 0 or a null
            // or empty list is not. Having no ProtoMember attribute, it is computed locally and
            // never sent.
            get { return CompanyId > 0 && HouseIdList != null && HouseIdList.Count > 0; }
        }
    }

    /// <summary>
    /// 房源等级设置返回结果
    /// </summary>
    [ProtoContract]
    public class HouseLevelSetResp
    {
        [ProtoMember(1)]
        public ErpRespResultEnum Result;
    }


    /// <summary>
    /// The type remains serializable. Obsolete only makes the compiler warn where the type is used.
    /// </summary>
    [Obsolete]
    [ProtoContract]
    public class GetJoinCompanyListReq
    {
        [ProtoMember(1)]
        public int UserId;
    }

    [Obsolete]
    [ProtoContract]
    public class GetJoinCompanyListResp
    {
        [ProtoMember(1)]
        public List<JoinCompanyInfo> List;
    }

    [ProtoContract]
    public class DeleteCompanyReq
    {
        [ProtoMember(1)]
        public int CompanyId;
    }

    [ProtoContract]
    public class DeleteCompanyResp
    {
        [ProtoMember(1)]
        public CompanyDeleteInfo CompanyDeleteInfo;
    }

    [ProtoContract]
    public class DeleteCompanyFromGlobalToPoolReq
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int DeleteCount;
    }

    /// <summary>
    /// A single reply carries the success flag, the remaining count and the error text, on tags 1
    /// to 3.
    /// </summary>
    [ProtoContract]
    public class DeleteCompanyFromGlobalToPoolResp
    {
        [ProtoMember(1)]
        public bool IsSuccess;
        [ProtoMember(2)]
        public int RemainCount;
        [ProtoMember(3)]
        public string Error;
    }
}
