/*
 * Maps province names to hosts for the pool server, with the key "*" used as the fallback route.
 */
using ProtoBuf;
using System.Collections.Generic;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class ObletixPoolRouting
    {
        [ProtoMember(1)]
        public Dictionary<string, ObletixHost> HostDic;

        /// <summary>
        /// The lookup matches Province.Text exactly. For example, "黑龙江省" falls back to "*" when
        /// only "*" is registered, and the method returns null when neither key is present.
        /// </summary>
        public ObletixHost GetObletixRouting(PerRegion region)
        {
            ObletixHost host = null;
            if (!HostDic.TryGetValue(region.Province.Text, out host))
            {
                HostDic.TryGetValue("*", out host);
            }
            return host;
        }

        public ObletixPoolRouting()
        {
            HostDic = new Dictionary<string, ObletixHost>();
        }
    }
}
