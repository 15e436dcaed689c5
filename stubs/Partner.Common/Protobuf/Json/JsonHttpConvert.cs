// Stands for Partner.Common.Protobuf.Json.JsonHttpConvert of the outside Partner library: the JSON
// text of an object as it travels over HTTP (Newtonsoft.Json does the work).
using Newtonsoft.Json;

namespace Partner.Common.Protobuf.Json
{
    public static class JsonHttpConvert
    {
        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
