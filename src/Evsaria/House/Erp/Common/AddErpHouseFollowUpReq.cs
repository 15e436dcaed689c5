/*
 * Protobuf request whose single field, tag 1, carries one house follow-up record; the class is
 * marked obsolete.
 */
using System;
using ProtoBuf;
using Evsaria.House.Erp.Common.Entity;


namespace Evsaria.House.Erp.Common
{
    [ProtoContractAttribute]
    [Obsolete]
    public class AddErpHouseFollowUpReq
    {
        [ProtoMemberAttribute(1)]
        public ErpHouseFollowUp HouseFollowUp;
    }
}
