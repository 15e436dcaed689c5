/*
 * Protobuf description of one info-page task: the site, city, sub-type and spider type it belongs
 * to, plus the page URL, title, publish time and region of the listing.
 */
using ProtoBuf;
using System;
using HouseClient;
using HouseClient.WebInfoExtracter;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class InfopageTaskDetails
    {
        [ProtoMember(1)]
        public int TaskId;

        /// <summary>
        /// 如果没有指定 TaskId 那么就需要指定网站的Key
        /// 当 TaskId 为 0 时，不一定生成的对象都是同一个网站（但是网站类型要相同），也有可能是随机分配的
        /// 当 网站类型 =Ganji 且 TaskId 为 0 时，WebsiteKey 用来指定城市
        /// </summary>
        [ProtoMember(2)]
        public string WebsiteKey;

        [ProtoMember(3)]
        public string CityText;
         
        [ProtoMember(4)]
        public HouseDataSubType SubType;
        [ProtoMember(5)]
        public SpiderType SpiderType;

        [ProtoMember(6)]
        public string PageUrl;
         
        [ProtoMember(7)]
        public string Title;
        [ProtoMember(8)]
        public DateTime PublishTime;

        /// <summary>
        /// The routing classes choose a host from Region.Province.Text, so Province needs to be set
        /// for the task to route.
        /// </summary>
        [ProtoMember(9)]
        public PerRegion Region;
    }
}
