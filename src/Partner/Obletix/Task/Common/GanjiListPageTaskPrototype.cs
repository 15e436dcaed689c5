/*
 * Builds the first list-page URL for a city on one listing site by filling the city's pinyin
 * subdomain into a path template. The pinyin comes from the area table, the path is chosen by
 * house sub-type, and the spider type then picks between two candidate URLs. The method returns
 * false whenever the chosen URL ends up empty.
 */
using System;
using HouseClient;
using HouseClient.WebInfoExtracter;
using HouseCommon;

namespace Partner.Obletix.Task.Common
{
    public class GanjiListPageTaskPrototype
    {
        /// <summary>
        /// 获取城市列表第一页的地址
        /// </summary>
        /// <param name="cityText"></param>
        /// <param name="subType"></param>
        /// <param name="spiderType"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool TryGetPageNOOneUrl(string cityText, HouseDataSubType subType, SpiderType spiderType, ref string url)
        {
            url = string.Empty;
            var esfUrl = string.Empty;
            var zfUrl = string.Empty;
            string pingyin = null;
            // The pinyin comes from the "ganjiagent" site area table; if the city is missing
            // no URL is built and the method returns false.
            HouseAreaManager.CheckSite("ganjiagent", cityText, out pingyin);
            if (string.IsNullOrEmpty(pingyin))
            {
                return false;
            }
            // Sub-types without a case here leave both candidates empty, so the method returns
            // false for them.
            switch (subType)
            {
                case HouseDataSubType.ResidenceHouseRent:
                    esfUrl = string.Format(@"http://{0}.ganji.com/wblist/ershoufang/0/", pingyin);
                    // The rent URL reuses the sale URL with one path segment swapped, so both
                    // always share the same city subdomain.
                    zfUrl = esfUrl.Replace("ershoufang", "zufang");
                    if (cityText == "北京")
                    {
                        // For this city the contact-page spider gets no URL, so it returns false
                        // even though a rent URL was built.
                        if (spiderType == SpiderType.MobileContactPage)
                        {
                            esfUrl = "";
                        }
                    }
                    break;
                case HouseDataSubType.CommercialRent:
                    zfUrl = string.Format(@"http://{0}.ganji.com/wblist/shangpucz/0/", pingyin);
                    esfUrl = string.Format(@"http://{0}.ganji.com/wblist/shangpucs/0/", pingyin);
                    break;
                case HouseDataSubType.CommercialSell:
                    zfUrl = string.Format(@"http://{0}.ganji.com/wblist/zhaozu/0/pve_1092_0/", pingyin);
                    esfUrl = string.Format(@"http://{0}.ganji.com/wblist/zhaozu/0/pve_1092_2/", pingyin);
                    break;
            }
            // MobileContactPage takes esfUrl and every other spider type takes zfUrl.
            if (spiderType == SpiderType.MobileContactPage)
            {
                url = esfUrl;
            }
            else
            {
                url = zfUrl;
            }
            return !string.IsNullOrEmpty(url);
        }
    }
}
