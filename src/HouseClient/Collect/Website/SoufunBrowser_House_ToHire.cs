/*
 * Fills a HouseData from a wanted-to-rent listing by cutting labelled fragments out of the raw
 * context.Html: address, expected rent, area, phone and contact name. Each field is looked up on
 * its own, so a missing label leaves only that field unset.
 */
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    class SoufunBrowser_House_ToHire
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;

            #region 地点

            string dizhi = string.Empty;
            if (FFHelper.TrySubString1(html, "求租地点：", "</dd>", out dizhi))
            {
                dizhi = FFHelper.ClearHTML(dizhi);
                data.Address = dizhi;
            }

            #endregion

            #region 租金

            string rent = string.Empty;
            if (FFHelper.TrySubString1(html, "期望租金：", "元", out rent))
            {
                PerDataExtracter.TryParsePrice(rent, ref data);
            }

            #endregion

            #region 面积

            string area = string.Empty;
            if (FFHelper.TrySubString1(html, "积：", "平米", out area))
            {
                data.BuildArea = (float)FFHelper.SubLastDoubleFromString(area);
            }

            #endregion

            #region 手机

            string telstr = string.Empty;
            // The phone sits in the element carrying a tel attribute value; the first '>' ends
            // that tag, and the text after it up to '</span>' is cleared of markup.
            if (FFHelper.TrySubString1(html, "\"tel\"", "</span>", out telstr))
            {
                if (FFHelper.TrySubString1(telstr, ">", "", out telstr))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(telstr);
                }
            }

            #endregion

            #region 联系人

            string person = string.Empty;
            // The contact name is read the same way, but the fragment stops at the first '<', so
            // only text before any nested tag is kept.
            if (FFHelper.TrySubString1(html, "\"font14 gray6 master\"", "<", out person))
            {
                if (FFHelper.TrySubString1(person, ">", "", out person))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(person);
                }
            }
            #endregion
        }
    }
}
