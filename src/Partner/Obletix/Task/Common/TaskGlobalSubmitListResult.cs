/*
 * Protobuf result reported for one submitted global list item: success or error, plus the list
 * version and count.
 */
using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskGlobalSubmitListResult
    {
        [ProtoMember(1)]
        public string TaskItemId;
        [ProtoMember(2)]
        public bool Success;
        [ProtoMember(3)]
        public string Error;
        [ProtoMember(4)]
        public string ListVersion;
        /// <summary>
        /// ListVersion and ListCount describe the list that was submitted with this item.
        /// </summary>
        [ProtoMember(5)]
        public int ListCount;
    }
}
