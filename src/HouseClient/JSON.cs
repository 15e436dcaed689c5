using System;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HouseClient
{
    /// <summary>
    /// JSON text to and from plain collections: an object is a Hashtable, an array an ArrayList, a
    /// number a long (or double when it has a fraction), and true/false/null as such.
    /// </summary>
    public class JSON
    {
        /// <summary>
        /// The value of the JSON text; null when the text is empty or not JSON.
        /// </summary>
        public static object JsonDecode(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                using (JsonTextReader reader = new JsonTextReader(new System.IO.StringReader(json)))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    return ToPlain(JToken.ReadFrom(reader));
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// The JSON text of a Hashtable, ArrayList, string, number or other object.
        /// </summary>
        public static string JsonEncode(object json)
        {
            return JsonConvert.SerializeObject(json);
        }

        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Hashtable table = new Hashtable();
                    foreach (JProperty p in ((JObject)token).Properties())
                    {
                        table[p.Name] = ToPlain(p.Value);
                    }
                    return table;
                case JTokenType.Array:
                    ArrayList list = new ArrayList();
                    foreach (JToken item in (JArray)token)
                    {
                        list.Add(ToPlain(item));
                    }
                    return list;
                case JTokenType.Integer:
                    object v = ((JValue)token).Value;
                    return v is long ? v : (object)Convert.ToDouble(v);
                case JTokenType.Float:
                    return Convert.ToDouble(((JValue)token).Value);
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
