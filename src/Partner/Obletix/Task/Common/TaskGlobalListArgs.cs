/*
 * Protobuf description of a global list task: a task id, region and house sub-type, plus one item
 * per website and spider type giving the site key and a Wymc URL. The constructor creates an empty
 * ItemList, so items can be added without a null check.
 */
using System.Collections.Generic;
using ProtoBuf;
using HouseClient;
using HouseClient.WebInfoExtracter;
namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskGlobalListArgs
    {
        [ProtoMember(1)]
        public string TaskId;

        [ProtoMember(2)]
        public PerRegion Region;

        [ProtoMember(3)]
        public HouseDataSubType SubType;

        [ProtoMember(4)]
        public List<TaskGlobalListItemArgs> ItemList;

        public TaskGlobalListArgs()
        {
            this.ItemList = new List<TaskGlobalListItemArgs>();
        }
    }
    [ProtoContract]
    public class TaskGlobalListItemArgs
    {
        [ProtoMember(1)]
        public string TaskItemId;

        [ProtoMember(2)]
        public SpiderType SpiderType;

        [ProtoMember(3)]
        public string WebsiteKey;

        [ProtoMember(4)]
        public string WymcUrl;
    }
}
