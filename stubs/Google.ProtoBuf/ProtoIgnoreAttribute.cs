// Stands for Google.ProtoBuf.ProtoIgnoreAttribute of the outside protobuf library: a member that is
// never written to the wire.
using System;

namespace Google.ProtoBuf
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class ProtoIgnoreAttribute : Attribute
    {
    }
}
