// Stands for Partner.Common.Protobuf.Json.JsonHttp of the outside Partner library: posts JSON to the
// program's services and returns their JSON reply (UTF-8; the timeout is in seconds).
using System.Text;

namespace Partner.Common.Protobuf.Json
{
    public static class JsonHttp
    {
        public static JsonRespArgsV3 Post(string url, JsonReqArgsV3 reqArgs)
        {
            string respJson = PostData(url, reqArgs.Serialize(), 100);
            JsonRespArgsV3 respArgs = new JsonRespArgsV3();
            respArgs.Deserialize(respJson);
            return respArgs;
        }

        public static string PostData(string url, string json, int timeoutSeconds)
        {
            byte[] body = Encoding.UTF8.GetBytes(json ?? string.Empty);
            byte[] resp = HttpPost.Send(url, body, "application/json; charset=utf-8", timeoutSeconds);
            return Encoding.UTF8.GetString(resp);
        }
    }
}
