/*
 * Delegation kinds. Exclusive is pinned to 0, which is also the value an unset DelegationTypeEnum
 * field holds.
 */
using Partner.Common;
using ProtoEntity = global::ProtoBuf.ProtoContractAttribute;
using ProtoMember = global::ProtoBuf.ProtoMemberAttribute;
using ProtoEnum = global::ProtoBuf.ProtoEnumAttribute;
using ProtoIgnore = global::ProtoBuf.ProtoIgnoreAttribute;

namespace Evsaria.House.Erp.Common
{
    public enum DelegationTypeEnum
    {
        Exclusive = 0
    }
}
