/*
 * Fills a HouseData record from a buy or rent request page by cutting labelled fields out of the
 * raw HTML; no element tree is used. Expected price ranges are cut to the part before '-' or "以"
 * before parsing. The expected region is split on '-' into Wymc and CommName. The contact field is
 * read as an image URL, a masked number with a data attribute, or plain text. Fields whose label
 * is missing keep their prior values.
 */
namespace HouseClient.WebInfoExtracter.Website
{
    using HouseClient;
    using System;

    public class GanjiBrowser_House_ToBuy
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;
            string strElement = string.Empty;
            // The title is the text after the "title-name" tag's '>' up to the next '<'.
            if (FFHelper.TrySubString1(context.Html, "\"title-name\"", "<", out strElement) && FFHelper.TrySubString1(strElement, ">", "", out strElement))
            {
                data.Title = strElement;
            }
            string text2 = string.Empty;
            if (FFHelper.TrySubString1(html, "期望租金：", "</li>", out text2))
            {
                // For a range such as "2000-3000元", only "2000" is kept before parsing, and a
                // single figure is parsed as it stands. Both rent and sale labels feed the same
                // price parser, and the sale step runs second.
                if (text2.Contains("-"))
                {
                    FFHelper.TrySubString1(text2, "", "-", out text2);
                    PerDataExtracter.TryParsePrice(text2, ref data);
                }
                else
                {
                    PerDataExtracter.TryParsePrice(text2, ref data);
                }
            }
            if (FFHelper.TrySubString1(html, "期望售价：", "</li>", out text2))
            {
                text2 = FFHelper.ClearHTML(text2);
                // Sale text is cleared of markup first. "以" marks phrases such as "100万以上", which
                // are cut to "100万".
                if (text2.Contains("-"))
                {
                    FFHelper.TrySubString1(text2, "", "-", out text2);
                    PerDataExtracter.TryParsePrice(text2, ref data);
                }
                else if (text2.Contains("以"))
                {
                    FFHelper.TrySubString1(text2, "", "以", out text2);
                    PerDataExtracter.TryParsePrice(text2, ref data);
                }
                else
                {
                    PerDataExtracter.TryParsePrice(text2, ref data);
                }
            }
            string text3 = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "期望户型：", "</li>", out text3))
            {
                PerDataExtracter.TryParseHouseType1(text3, ref data);
            }
            string text4 = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "期望区域：", "</li>", out text4))
            {
                text4 = FFHelper.ClearHTML(text4);
                // A bracketed note is dropped first, then the text is split on '-'. For "A-B-C",
                // Wymc gets "B" and CommName gets "C", and the first segment is not used.
                if (text4.Contains("("))
                {
                    FFHelper.TrySubString1(text4, "", "(", out text4);
                }
                string[] strArray = text4.Split(new char[] { '-' });
                if (strArray.Length > 1)
                {
                    data.Wymc = strArray[1];
                }
                if (strArray.Length > 2)
                {
                    data.CommName = strArray[2];
                }
            }
            if (FFHelper.TrySubString1(context.Html, "期望小区：", "</li>", out text4))
            {
                text4 = FFHelper.ClearHTML(text4);
                // The community keeps only the part before '-'.
                if (text4.Contains("-"))
                {
                    FFHelper.TrySubString1(text4, "", "-", out text4);
                }
                data.AreaName = text4;
            }
            if (FFHelper.TrySubString1(context.Html, "期望地点：", "</li>", out text4))
            {
                text4 = FFHelper.ClearHTML(text4);
                data.Address = text4;
            }
            string text5 = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "在线联系：", "</i>", out text5))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(text5);
            }
            string text6 = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "联系方式：", "</em>", out text6))
            {
                // When the contact is shown as an image, its src is resolved against PageUrl and
                // stored as CustomerTelImgUrl.
                if (text6.Contains("img"))
                {
                    if (FFHelper.TrySubString1(text6, "src=\"", "\"", out text6))
                    {
                        data.CustomerData.CustomerTelImgUrl = FFHelper.GetAbsoluteUrl(text6, context.PageUrl);
                    }
                }
                else if (FFHelper.ContainsString(text6, "****"))
                {
                    // A masked number ("****") is read from the data-phone attribute. Without that
                    // attribute, Customer is overwritten with a fixed notice string in place of
                    // the name set above.
                    string str3 = string.Empty;
                    if (FFHelper.TrySubString1(text6, "data-phone=\"", "\"", out str3))
                    {
                        data.CustomerData.CustomerTel = FFHelper.ClearHTML(str3);
                    }
                    else
                    {
                        data.CustomerData.Customer = "需登录ganji查看";
                    }
                }
                else if (FFHelper.TrySubString3(text6, ">", "", out text6))
                {
                    // Otherwise the phone is the text after the first '>', with spaces removed.
                    data.CustomerData.CustomerTel = FFHelper.ClearStrings(text6, new string[] { " " });
                }
            }
        }
    }
}
