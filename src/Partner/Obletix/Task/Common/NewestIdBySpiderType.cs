using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 按类型返回当前页最新一条识别码
    /// </summary>
    [ProtoContract]
    public class NewestIdBySpiderType
    {
        /// <summary>
        /// 出租信息
        /// </summary>
        [ProtoMember(1)]
        public int RentNewestId = 0;

        /// <summary>
        /// 出售信息
        /// </summary>
        [ProtoMember(2)]
        public int SellNewestId = 0;

        /// <summary>
        /// 求租信息
        /// </summary>
        [ProtoMember(3)]
        public int ToHireNewestId = 0;

        /// <summary>
        /// 求购信息
        /// </summary>
        [ProtoMember(4)]
        public int ToBuyNewestId = 0;
    }
}
