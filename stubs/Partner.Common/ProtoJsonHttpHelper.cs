// Stands for Partner.Common.ProtoJsonHttpHelper of the outside Partner library: posts an object as
// JSON and returns the service's reply text (UTF-8; timeout in seconds).
using Partner.Common.Protobuf.Json;

namespace Partner.Common
{
    public static class ProtoJsonHttpHelper
    {
        public static string Post<T>(string url, T req, int timeoutSeconds)
        {
            return JsonHttp.PostData(url, JsonHttpConvert.Serialize(req), timeoutSeconds);
        }
    }
}
