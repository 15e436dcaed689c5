// Stands for Partner.Common.Protobuf.Json.JsonReqArgsV3 of the outside Partner library: the arguments
// of a request to the program's JSON services, sent as one JSON object of named values.
using System.Collections;
using Newtonsoft.Json;

namespace Partner.Common.Protobuf.Json
{
    public class JsonReqArgsV3 : HashtableConvert
    {
        /// <summary>
        /// The named values of the request.
        /// </summary>
        public Hashtable Root
        {
            get { return HTable; }
        }

        public string Serialize()
        {
            return JsonConvert.SerializeObject(Root);
        }

        public void Deserialize(string json)
        {
            HTable = JsonConvert.DeserializeObject<Hashtable>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }
    }
}
