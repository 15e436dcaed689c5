// Stands for Google.ProtoBuf.ProtoContractAttribute of the outside protobuf library: marks a class
// (or enum) as a protobuf message. Partner.Common.ProtoBufSerializer reads it and hands the work to protobuf-net.
using System;

namespace Google.ProtoBuf
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class ProtoContractAttribute : Attribute
    {
    }
}
