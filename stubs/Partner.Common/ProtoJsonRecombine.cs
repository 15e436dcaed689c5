// Stands for Partner.Common.ProtoJsonRecombine of the outside Partner library: rewrites the JSON of a
// message before it is sent, e.g. dropping read-only members the receiver can't set.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Partner.Common
{
    public static class ProtoJsonRecombine
    {
        /// <summary>
        /// The JSON without any member called name, at any depth.
        /// </summary>
        public static string RemoveReadOnlyItem(string json, string name)
        {
            JContainer root = (JContainer)JToken.Parse(json);
            List<JProperty> found = root.Descendants().OfType<JProperty>().Where(p => p.Name == name).ToList();
            foreach (JProperty p in found)
            {
                p.Remove();
            }
            return root.ToString(Formatting.None);
        }
    }
}
