/*
 * Fills a HouseData from a sale detail page's raw HTML by cutting text between fixed markers with
 * FFHelper.TrySubString1. Price, house type, area, address and the fallback contact name are
 * searched only inside the suUl list block. The title, header breadcrumb, script name and phone
 * values are searched in the whole page. Unlike the rental parser, it reads no images, tags or
 * content and does not check context.IsBrowser.
 */
using System;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 58二手房
    /// </summary>
    public class TC58Browser_House_ToBuy
    {
        /// <summary>
        /// 通过浏览器的HTML抓取数据
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            #region 提取Desc
            string reshtml = context.Html;
            string desc = string.Empty;
            // Price, house type, area, address and the fallback contact name are searched only
            // inside this block.
            if (!FFHelper.TrySubString1(reshtml, "class=\"suUl\"", "</ul>", out desc))
            {
            }
            #endregion

            #region 提取标题
            // The title markers are tried in order, and the first one found is the only one used.
            // The title is stripped of tags but, unlike the rental parser, it is not shortened.
            string title = string.Empty;
            //Title
            if (FFHelper.TrySubString1(context.Html, "\"bigtitle\"", "</h1>", out title)
                || FFHelper.TrySubString1(context.Html, "\"bigtitle bigtitle_a\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title);
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"bigtitle bigtitle_a\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title);
                }
            }
            else if (FFHelper.TrySubString1(context.Html, "\"mainTitle\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title);
                }
            }
            #endregion

            #region 价格、户型、面积等
            string houseinfo = string.Empty;
            // The price text runs from 价格 up to the 万 unit, and a full-width colon is removed
            // before it is parsed.
            if (FFHelper.TrySubString1(desc, "价格", "万", out houseinfo))
            {
                houseinfo = FFHelper.ClearHtmlAndStrings(houseinfo, new string[] { "：" });
                PerDataExtracter.TryParsePrice(houseinfo, ref data);
            }
            // The house type is cut from the text after "型：" up to the end of the list item.
            if (FFHelper.TrySubString1(desc, "型：", "</li>", out houseinfo))
            {
                PerDataExtracter.TryParseHouseType1(houseinfo, ref data);
            }
            if (FFHelper.TrySubString1(desc, "面积：", "㎡", out houseinfo))
            {
                // SubLastFloatFromString keeps the last number before ㎡; "建筑面积：89.5" gives 89.5.
                data.BuildArea = FFHelper.SubLastFloatFromString(houseinfo);
            }
            #endregion

            #region 小区、地址
            // In the header, each <cite> tag becomes a '-'. The word 二手房 is then removed and the
            // text is split with empty parts dropped.
            if (FFHelper.TrySubString1(context.Html, "\"header\"", "</header>", out houseinfo))
            {
                if (FFHelper.TrySubString1(houseinfo, ">", "", out houseinfo))
                {
                    houseinfo = houseinfo.Replace("<cite>", "-");
                    houseinfo = FFHelper.ClearHtmlAndStrings(houseinfo, new string[] { "二手房" });
                    var houseinfotemp = houseinfo.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    // The last two parts are used, so "X-Y-Z" gives Wymc "Y" and CommName "Z".
                    // Fewer than two parts leaves both fields unchanged.
                    if (houseinfotemp.Length >= 2)
                    {
                        data.Wymc = houseinfotemp[houseinfotemp.Length - 2];
                        data.CommName = houseinfotemp[houseinfotemp.Length - 1];
                    }
                }
            }

            // Address is assigned, not appended, so it holds only the tag-stripped 地址 row.
            if (FFHelper.TrySubString1(desc, "地址：", "</li>", out houseinfo))
            {
                data.Address = FFHelper.ClearHTML(houseinfo);
            }
            #endregion

            #region 联系人姓名
            string hideCusttTel = string.Empty;//用户姓名
            string hideFalg = string.Empty;//电话号码

            //用户姓名==========================
            if (FFHelper.TrySubString1(context.Html, "username:'", "'", out hideCusttTel))
            {
                data.CustomerData.Customer = hideCusttTel.Trim();
            }
            else if (FFHelper.TrySubString1(desc, "联系人：", "</em>", out hideCusttTel))
            {
                // The fallback name from the 联系人 row has the full-width brackets and the word 个人
                // removed, so "张三（个人）" becomes "张三".
                hideCusttTel = FFHelper.ClearHtmlAndStrings(hideCusttTel, new string[] { "（", "个人", "）" });
                data.CustomerData.Customer = hideCusttTel;
            }
            #endregion

            #region 联系方式
            hideFalg = string.Empty;//电话号码

            // Only when the script holds no phone:'…' value is a phone image looked for in the
            // t_phone block.
            if (FFHelper.TrySubString1(context.Html, "phone:'", "'", out hideFalg))
            {
                data.CustomerData.CustomerTel = hideFalg;
            }
            else
            {
                //提取Src路径
                if (FFHelper.TrySubString1(context.Html, "\"t_phone\"", "span", out hideFalg))
                {
                    // The block is cut at the first "span" after t_phone, and its first
                    // single-quoted value is taken as the image URL.
                    if (FFHelper.TrySubString1(hideFalg, "'", "'", out hideFalg))
                    {
                        data.CustomerData.CustomerTelImgUrl = hideFalg;
                    }
                }
            }
            #endregion
        }
    }
}
