/*
 * Protobuf request and response for exchanging the newest-record keys per spider type. The client
 * sends its current keys along with its ClientInfo and gets back the server's keys.
 */
using ProtoBuf;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 最新的存储着的网站抓取的最新一条租房，二手房，商铺出租数据的主键数据
    /// </summary>
    [ProtoContract]
    public class NewHouseArgs
    {
        [ProtoMember(1)]
        public ClientInfo ClientInfo;

        /// <summary>
        /// 最新的存储着的网站抓取的最新一条租房，二手房，商铺出租数据的主键数据
        /// </summary>
        [ProtoMember(2)]
        public NewestIdBySpiderType SpiderTypeNewestHouse;
    }

    /// <summary>
    /// A null SpiderTypeNewestHouse in the reply is logged by the poller and then ignored.
    /// </summary>
    [ProtoContract]
    public class NewHouseResult
    {
        /// <summary>
        /// 最新的存储着的网站抓取的最新一条租房，二手房，商铺出租数据的主键数据
        /// </summary>
        [ProtoMember(1)]
        public NewestIdBySpiderType SpiderTypeNewestHouse;
    }
}
