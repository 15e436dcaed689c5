/*
 * Fills a HouseData record from the HTML of a purchase-request page by finding fixed labels in the
 * raw text (desired area, total price, floor area, layout) and cutting out the text after each
 * one. Every assignment sits inside the branch of a successful lookup, so the other fields of data
 * are left as they were; price and layout text go to PerDataExtracter for parsing.
 */
using System;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowser_House_ToBuy
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            String htmlsource = context.Html;

            #region 求购信息

            //求购
            String qggg = String.Empty;
            if (FFHelper.TrySubString1(htmlsource, "求购区域：", "[", out qggg))
            {
                qggg = FFHelper.ClearHTML(qggg);
                data.Address = qggg;
            }

            String qgzj = String.Empty;
            // Price is narrowed in three chained steps (label to "万", then between "span" markers,
            // then between ">" and "<"), so only the span's inner text reaches TryParsePrice, and
            // a failure at any step leaves the price untouched.
            if (FFHelper.TrySubString1(htmlsource, "期望总价：", "万", out qgzj))
            {
                if (FFHelper.TrySubString1(qgzj, "span", "span", out qgzj))
                {
                    if (FFHelper.TrySubString1(qgzj, ">", "<", out qgzj))
                    {
                        PerDataExtracter.TryParsePrice(qgzj, ref data);
                    }
                }
            }

            String qgmj = String.Empty;
            if (FFHelper.TrySubString1(htmlsource, "期望面积：", "平米", out qgmj))
            {
                // The double returned by SubLastDoubleFromString is cast to float for BuildArea.
                data.BuildArea = (float)FFHelper.SubLastDoubleFromString(qgmj);
            }

            //户型4室2厅1卫0厨 <dd ><span class="font14 gray3">
            String qghx = String.Empty;
            if (FFHelper.TrySubString1(htmlsource, "期望户型：", "</dd>", out qghx))
            {
                if (FFHelper.TrySubString1(qghx, ">", "", out qghx))
                {
                    PerDataExtracter.TryParseHouseType2(qghx, ref data);
                }
            }

            //求购人联系方式
            String qgr_lxfs = String.Empty;
            // Phone and name are located by their quoted class values in the markup; the text
            // after the tag's ">" is then stripped of HTML.
            if (FFHelper.TrySubString1(htmlsource, "\"tel\"", "</", out qgr_lxfs))
            {
                if (FFHelper.TrySubString1(qgr_lxfs, ">", "", out qgr_lxfs))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(qgr_lxfs);
                }
            }

            //求购人姓名
            String qgr_xm = String.Empty;
            if (FFHelper.TrySubString1(htmlsource, "\"font14 gray6 master\"", "</", out qgr_xm))
            {
                if (FFHelper.TrySubString1(qgr_xm, ">", "", out qgr_xm))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(qgr_xm);
                }
            }

            #endregion 求购信息

        }
    }
}
