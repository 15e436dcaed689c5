/*
 * Protobuf response whose tag 1 returns the result code for adding a house follow-up; the class is
 * marked obsolete.
 */
using System;
using ProtoBuf;
using Evsaria.House.Erp.Common.Entity;


namespace Evsaria.House.Erp.Common
{
    [ProtoContractAttribute]
    [Obsolete]
    public class AddErpHouseFollowUpResp
    {
        [ProtoMemberAttribute(1)]
        public AddErpHouseFollowUpResultEnum Result;
    }
}
