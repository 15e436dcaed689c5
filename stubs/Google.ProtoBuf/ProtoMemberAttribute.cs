// Stands for Google.ProtoBuf.ProtoMemberAttribute of the outside protobuf library: gives a field or
// property its protobuf field number (wire tag), which protobuf-net then writes.
using System;

namespace Google.ProtoBuf
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ProtoMemberAttribute : Attribute
    {
        public ProtoMemberAttribute(int tag)
        {
            Tag = tag;
        }

        public int Tag { get; private set; }
    }
}
