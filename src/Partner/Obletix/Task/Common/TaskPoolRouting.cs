/*
 * Maps province names to hosts for the task-pool server, with the key "*" used as the fallback.
 */
using ProtoBuf;
using System.Collections.Generic;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskPoolRouting
    {
        [ProtoMember(1)]
        public Dictionary<string, ObletixHost> HostDic;

        /// <summary>
        /// The province text is matched first and "*" second; null is returned when neither key
        /// exists. For example, a region whose province has no entry routes to the "*" host.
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

        public TaskPoolRouting()
        {
            HostDic = new Dictionary<string, ObletixHost>();
        }
    }
}
