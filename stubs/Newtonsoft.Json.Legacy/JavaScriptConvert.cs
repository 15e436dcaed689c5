// Stands for Newtonsoft.Json.JavaScriptConvert of the early Json.NET (1.x): reads JSON into
// Hashtable/JavaScriptObject/JavaScriptArray and writes objects as JSON. The current Json.NET
// (JToken, JsonConvert) does the parsing and writing.
using System;
using System.Collections;
using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json
{
    public static class JavaScriptConvert
    {
        /// <summary>
        /// An object becomes T (a Hashtable or JavaScriptObject) whose nested objects are
        /// JavaScriptObject and arrays JavaScriptArray; strings, numbers and booleans stay as such.
        /// </summary>
        public static T DeserializeObject<T>(string json)
        {
            JToken token = JToken.Parse(json);
            object value = ToLegacy(token);
            JavaScriptObject obj = value as JavaScriptObject;
            if (obj != null && typeof(T) == typeof(Hashtable))
            {
                Hashtable table = new Hashtable();
                foreach (var pair in obj)
                {
                    table[pair.Key] = pair.Value;
                }
                return (T)(object)table;
            }
            return (T)value;
        }

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        private static object ToLegacy(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    JavaScriptObject obj = new JavaScriptObject();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        obj[property.Name] = ToLegacy(property.Value);
                    }
                    return obj;
                case JTokenType.Array:
                    JavaScriptArray array = new JavaScriptArray();
                    foreach (JToken item in (JArray)token)
                    {
                        array.Add(ToLegacy(item));
                    }
                    return array;
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
