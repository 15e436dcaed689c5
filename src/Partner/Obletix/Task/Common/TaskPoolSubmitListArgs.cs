/*
 * Protobuf request for submitting a crawled list to the task pool: region, site key, sub-type,
 * spider type and the list data. GetListVersion turns a list's page URLs into a version string, so
 * the same URLs in the same order always give the same version.
 */
using System.Collections.Generic;
using ProtoBuf;
using HouseClient.WebInfoExtracter;
using HouseCommon;
using HouseClient;

namespace Partner.Obletix.Task.Common
{
    [ProtoContract]
    public class TaskPoolSubmitListArgs
    {
        [ProtoMember(1)]
        public PerRegion Region;
        /// <summary>
        /// 用在创建未完成Task对象、Task已保存网页抓取数据对象的网站Key
        /// </summary>
        [ProtoMember(2)]
        public string WebsiteKey;

        /// <summary>
        /// 这个字段，可以填写和“抓取网站数据Args”.SubType同样的值，也可以内多个SubType进行合并：多个值用“、”分割
        /// 可以是三个中的任意一个，没有默认行为
        /// SubTypeEnum = 0 ,/// <summary>居宅出租;</summary>
        /// SubTypeEnum = 1,         /// <summary>/// 居宅出售;</summary> 
        /// SubTypeEnum = 2,         /// <summary>/// 商铺出租（商铺出售，写字楼出租，写字楼出售，厂房仓库）</summary>
        /// </summary> /
        [ProtoMember(3)]
        public HouseDataSubType SubType;

        /// <summary>
        /// 这个字段，可以填写和“抓取网站数据Args”.SpiderType同样的值
        /// </summary>
        [ProtoMember(4)]
        public SpiderType SpiderType;

        /// <summary>
        /// GetListVersion reads the PageURL of each item in this list.
        /// </summary>
        [ProtoMember(5)]
        public List<RemindHouseInfo> DataList;

        #region 请勿填写 以下变量值

        /// <summary>
        /// 请勿填写该属性
        /// </summary>
        [ProtoMember(6)]
        public string TaskId;

        /// <summary>
        /// 请勿填写该属性
        /// </summary>
        [ProtoMember(7)]
        public string TaskItemId;

        /// <summary>
        /// 请勿填写该属性
        /// </summary>
        [ProtoMember(8)]
        public string ListVersion;

        #endregion

        /// <summary>
        /// A null list or an empty list both give an empty version string.
        /// </summary>
        public static string GetListVersion(List<RemindHouseInfo> dataList)
        {
            string listVersion = string.Empty;
            if (dataList == null)
            { }
            else
            {
                if (dataList.Count > 0)
                {
                    var listVersionOld = string.Empty;
                    foreach (var item in dataList)
                    {
                        // The URLs are joined with no separator in list order, so reordering the
                        // items changes the version, while two different lists can join into the
                        // same text.
                        listVersionOld += item.PageURL;
                    }
                    // The joined text is hashed by CryptoHelper.MakeMD5, so the version stays
                    // short no matter how long the list is.
                    listVersion = CryptoHelper.MakeMD5(listVersionOld);
                }
            }
            return listVersion;
        }
    }
}
