/*
 * Protobuf request and response for deleting a batch of houses. The request can check its own
 * minimum validity.
 */
using System.Collections.Generic;
using ProtoBuf;
using Evsaria.House.Erp.Common;

namespace PridaRel.Entity.House
{
    [ProtoContract]
    public class HouseDeleteReq
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int OwnerUserId;
        [ProtoMember(3)]
        public List<int> HouseIdList;

        public bool IsValid
        {
            // The company id must be positive and the id list non-empty; OwnerUserId is not
            // checked, so CompanyId 5 with an empty list is invalid.
            get { return this.CompanyId > 0 && this.HouseIdList != null && this.HouseIdList.Count > 0; }
        }
    }

    [ProtoContract]
    public class HouseDeleteResp
    {
        [ProtoMember(1)]
        public ErpRespResultEnum Result;
    }
}
