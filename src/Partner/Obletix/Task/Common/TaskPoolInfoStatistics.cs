/*
 * Protobuf record of one task pool's host with a count per task state. CountDic starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskPoolInfoStatistics
    {
        [ProtoMember(1)]
        public ObletixHost TaskPoolHost;

        [ProtoMember(2)]
        public Dictionary<TaskStateTypeEnum, int> CountDic;

        public TaskPoolInfoStatistics()
        {
            this.CountDic = new Dictionary<TaskStateTypeEnum, int>();
        }
    }
}
