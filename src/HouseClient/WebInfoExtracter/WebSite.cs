using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 可采集的网站：名称、Key（EnName）、各种列表页上房源详细页网址的规则、打开方式、压盖图区域。
    /// </summary>
    public class WebSite
    {
        /// <summary>网站Key，如 58agent</summary>
        public string EnName;

        /// <summary>网站名称，如 58同城</summary>
        public string Name;

        /// <summary>是否用Chrome内核打开房源页</summary>
        public bool SupportChrome;

        /// <summary>图片右下角网站水印的区域（宽、高），保存图片时压盖；没有水印时为 null</summary>
        public Rectangle? Capture;

        /// <summary>各种列表页上房源详细页网址的正则</summary>
        public Dictionary<WebSiteType, Regex> InfoUrlRegexes = new Dictionary<WebSiteType, Regex>();

        /// <summary>
        /// url 是否为该网站这种列表的房源详细页；是则 reg 为匹配的正则。
        /// </summary>
        public bool CheckIsRightUrl(string url, WebSiteType webSiteType, ref Regex reg)
        {
            Regex regex;
            if (!string.IsNullOrEmpty(url) && InfoUrlRegexes.TryGetValue(webSiteType, out regex) && regex.IsMatch(url))
            {
                reg = regex;
                return true;
            }
            return false;
        }
    }
}
