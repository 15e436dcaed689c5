// Stands for Partner.Common.ProtobufHttpHelper of the outside Partner library: posts a protobuf
// message to a service and reads its protobuf reply (ProtoBufSerializer does the bytes; timeout in seconds).
namespace Partner.Common
{
    public static class ProtobufHttpHelper
    {
        public static TResp Post<TReq, TResp>(string url, TReq req)
        {
            return Post<TReq, TResp>(url, req, 100);
        }

        public static TResp Post<TReq, TResp>(string url, TReq req, int timeoutSeconds)
        {
            byte[] body = ProtoBufSerializer.ToByteArray(req);
            byte[] resp = HttpPost.Send(url, body, "application/octet-stream", timeoutSeconds);
            return ProtoBufSerializer.FromByteArray<TResp>(resp);
        }
    }
}
