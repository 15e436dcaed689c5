using Partner.Common;
using ProtoEntity = global::Google.ProtoBuf.ProtoContractAttribute;
using ProtoMember = global::Google.ProtoBuf.ProtoMemberAttribute;
using ProtoEnum = global::Google.ProtoBuf.ProtoEnumAttribute;
using ProtoIgnore = global::Google.ProtoBuf.ProtoIgnoreAttribute;

namespace Evsaria.House.Erp.Common
{
    public enum DelegationTypeEnum
    {
        /// <summary>
        /// Zero is the only defined delegation type.
        /// </summary>
        Exclusive = 0
    }
}
