/*
 * Carries the parameters of one list-page task as a protobuf-net contract: ids, region, data
 * subtype, spider type, website key, a URL, list count and version.
 */
using ProtoBuf;
using HouseClient;
using System;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskGlobalListV3Args
    {
        /// <summary>
        /// Every new instance gets a fresh GUID string as TaskId.
        /// </summary>
        public TaskGlobalListV3Args()
        {
            TaskId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// ProtoMember numbers identify fields in serialized data, so they must stay unchanged.
        /// </summary>
        [ProtoMember(1)]
        public string TaskId;
        [ProtoMember(2)]
        public string TaskPrototypeId;
        [ProtoMember(3)]
        public PerRegion Region;
        [ProtoMember(4)]
        public HouseDataSubType SubType;
        [ProtoMember(5)]
        public HouseClient.WebInfoExtracter.SpiderType SpiderType;
        [ProtoMember(6)]
        public string WebsiteKey;
        [ProtoMember(7)]
        public string WymcUrl;
        [ProtoMember(8)]
        public int ListCount;
        [ProtoMember(9)]
        public string ListVersion;
    }


	
}
