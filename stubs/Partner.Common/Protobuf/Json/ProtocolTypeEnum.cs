// Stands for Partner.Common.Protobuf.Json.ProtocolTypeEnum of the outside Partner library: how a data
// list travels inside a JSON reply.
namespace Partner.Common.Protobuf.Json
{
    public enum ProtocolTypeEnum
    {
        Protobuf = 0,
        Json = 1
    }
}
