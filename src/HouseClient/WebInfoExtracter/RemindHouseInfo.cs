using System;
using ProtoBuf;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集到的一条房源：列表页上的网址、标题、发布时间，详细页解析后的房源概要（HouseInfo）。
    /// 作为任务结果发给任务服务器（protobuf）。
    /// </summary>
    [ProtoContract]
    public class RemindHouseInfo
    {
        [ProtoMember(1)]
        public string WebsiteKey;

        [ProtoMember(2)]
        public string City;

        [ProtoMember(3)]
        public HouseDataSubType SubType;

        [ProtoMember(4)]
        public SpiderType SpiderType;

        /// <summary>房源详细页网址</summary>
        [ProtoMember(5)]
        public string PageURL;

        [ProtoMember(6)]
        public string Title;

        /// <summary>发布时间</summary>
        [ProtoMember(7)]
        public DateTime PublishTime;

        /// <summary>列表页上的摘要或标记</summary>
        [ProtoMember(8)]
        public string Summary;

        /// <summary>列表页上已取到完整的概要，不必再抓详细页</summary>
        [ProtoMember(9)]
        public bool IsSimpleComplete;

        /// <summary>房源概要（价格、面积、楼层、户型、联系人等）</summary>
        [ProtoMember(10)]
        public RemindHouseDetail HouseInfo;

        /// <summary>
        /// 下载详细页用的连接（设了代理等），不发给服务器。
        /// </summary>
        internal HttpClient Client;

        private RemindHouseInfo()
        {
        }

        public RemindHouseInfo(ListpagerKey key)
        {
            if (key != null)
            {
                if (key.SpiderKey != null)
                {
                    WebsiteKey = key.SpiderKey.WebsiteKey;
                    City = key.SpiderKey.City;
                }
                SubType = key.SubType;
                SpiderType = key.SpiderType;
            }
        }

        /// <summary>
        /// 把详细页解析出的房源写进 info 的概要；info 为 null 时新建一个。列表页已有标题时保留列表页的标题。
        /// </summary>
        public static void Adapter(HouseData data, ref RemindHouseInfo info)
        {
            if (info == null)
            {
                info = new RemindHouseInfo(null);
            }
            if (data == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(info.Title))
            {
                info.Title = data.Title;
            }
            if (string.IsNullOrEmpty(info.PageURL))
            {
                info.PageURL = data.CurrentUrl;
            }
            info.HouseInfo = RemindHouseDetail.Create(data);
        }
    }
}
