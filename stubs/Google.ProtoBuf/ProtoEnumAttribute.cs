// Stands for Google.ProtoBuf.ProtoEnumAttribute of the outside protobuf library: marks an enum value
// of a protobuf message; its number on the wire is the enum value itself.
using System;

namespace Google.ProtoBuf
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ProtoEnumAttribute : Attribute
    {
    }
}
