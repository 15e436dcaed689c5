// Stands for Partner.Common.Protobuf.Json.JsonRespArgsV3 of the outside Partner library: the reply of
// the program's JSON services: a result code and named data values, as {"Code":n,"Data":{...}}.
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Partner.Common.Protobuf.Json
{
    public class JsonRespArgsV3
    {
        private int _code;
        private HashtableConvert _data = new HashtableConvert();

        public void SetResultCode(int code)
        {
            _code = code;
        }

        public int GetResultCode()
        {
            return _code;
        }

        public void SetData(string key, object value)
        {
            _data.Set(key, value);
        }

        public T GetData<T>(string key)
        {
            return _data.Get<T>(key, default(T));
        }

        public T GetData<T>(string key, T defaultValue)
        {
            return _data.Get<T>(key, defaultValue);
        }

        public T GetDataBaseType<T>(string key)
        {
            return _data.Get<T>(key);
        }

        public int GetDataInt(string key)
        {
            return _data.GetInt(key);
        }

        public string GetDataString(string key)
        {
            return _data.Get<string>(key, null);
        }

        public string Serialize()
        {
            Hashtable root = new Hashtable();
            root["Code"] = _code;
            root["Data"] = _data.HTable;
            return JsonConvert.SerializeObject(root);
        }

        /// <summary>
        /// Reads a reply; an empty text leaves code 0 and no data. Dates stay text until a caller
        /// asks for a DateTime.
        /// </summary>
        public void Deserialize(string json)
        {
            JObject root = string.IsNullOrEmpty(json) ? new JObject() : JsonConvert.DeserializeObject<JObject>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            JToken code = root["Code"];
            _code = code == null || code.Type == JTokenType.Null ? 0 : code.Value<int>();
            JObject data = root["Data"] as JObject;
            _data.HTable = data == null ? new Hashtable() : data.ToObject<Hashtable>();
        }
    }
}
