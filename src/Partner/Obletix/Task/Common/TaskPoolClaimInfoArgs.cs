/*
 * Protobuf request and reply for claiming one info-page task from the task pool. The request
 * carries ClientInfo and constraints, and the reply carries the task details plus a proxy address
 * and port.
 */
using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskPoolClaimInfoArgs
    {
        [ProtoMember(1)]
        public ClientInfo ClientInfo;

        /// <summary>
        /// 任务池分配的约束条件
        /// </summary>
        [ProtoMember(2)]
        public TaskPoolClaimInfoRequire Require;
        /// <summary>
        /// Both members are created here, so a fresh request serializes with a ClientInfo and with
        /// default constraints whose IsRequire is false.
        /// </summary>
        public TaskPoolClaimInfoArgs()
        {
            this.ClientInfo = new ClientInfo();
            this.Require = new TaskPoolClaimInfoRequire();
        }
    }
    [ProtoContract]
    public class TaskPoolClaimInfoResult
    {
        [ProtoMember(1)]
        public string ProxyIP;
        [ProtoMember(2)]
        public int ProxyIPPort;
        /// <summary>
        /// This carries the same task shape whose Region drives routing.
        /// </summary>
        [ProtoMember(3)]
        public InfopageTaskDetails InfoPageTaskDetails;
    }

    [ProtoContract]
    public class TaskPoolClaimInfoRequire
    {
        /// <summary>
        /// This flag is false unless set.
        /// </summary>
        [ProtoMember(1)]
        public bool IsRequire;

        /// <summary>
        /// When RequireProxyIP is set, the reply's ProxyIP and ProxyIPPort fields are the ones that
        /// carry the proxy.
        /// </summary>
        [ProtoMember(2)]
        public bool RequireProxyIP;

        /// <summary>
        /// 如果没有指定 TaskId 那么就需要指定网站的Key
        /// 当 TaskId 为 0 时，不一定生成的对象都是同一个网站（但是网站类型要相同），也有可能是随机分配的
        /// 当 网站类型 =Ganji 且 TaskId 为 0 时，WebsiteKey 用来指定城市
        /// </summary>
        [ProtoMember(3)]
        public string RequireWebsiteKey;

        /// <summary>
        /// The TaskId rules described on RequireWebsiteKey apply here: 0 means no specific task is
        /// requested.
        /// </summary>
        [ProtoMember(4)]
        public int RequireTaskId;

        [ProtoMember(5)]
        public TaskStateTypeEnum RequireTaskStateType;

        public TaskPoolClaimInfoRequire()
        {
            IsRequire = false;
        }
    }
}
