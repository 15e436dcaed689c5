using ProtoBuf;
using HouseClient.WebInfoExtracter;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 房源模板-提交数据
    /// </summary>
    [ProtoContract]
    public class TaskPoolSubmitInfoArgs
    {
        /// <summary>
        /// 任务id
        /// </summary>
        [ProtoMember(1)]
        public int TaskId;

        /// <summary>
        /// 房源信息
        /// </summary>
        [ProtoMember(2)]
        public RemindHouseInfo DataInfo;

        /// <summary>
        /// 执行异常
        /// </summary>
        [ProtoMember(3)]
        public string Error;
    }
}
