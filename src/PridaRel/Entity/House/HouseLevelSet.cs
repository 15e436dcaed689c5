/*
 * Protobuf request to set one level on a list of a company's houses, and its response carrying a
 * result code.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PridaRel.Entity.House
{
    [ProtoContract]
    public class HouseLevelSetReq
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public HouseLevelEnum HouseLevel;
        [ProtoMember(3)]
        public List<int> HouseIdList;

        public bool IsValid
        {
            get
            {
                // Valid means a positive company id and at least one house id; HouseLevel and
                // duplicate ids are not checked.
                return CompanyId > 0
                    && HouseIdList != null
                    && HouseIdList.Count > 0;
            }
        }
    }

    [ProtoContract]
    public class HouseLevelSetResp
    {
        [ProtoMember(1)]
        public ErpRespResultEnum Result;
    }
}
