/*
 * Fills a HouseData passed by reference from a Ganji page whose fields are stated as wishes, under
 * labels such as 期望租金, 期望售价 and 期望户型. Each value is found by string search over the raw HTML
 * between its label and the closing tag. It is cleaned of markup where needed and, for ranges, cut
 * to the part before the separator before parsing. Contact details are read last: a name, then a
 * phone that may be plain text, an image URL or a masked number with a data-phone attribute.
 */
using System;
using System.Linq;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter.Website
{
    public class GanjiBrowser_House_ToHire
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;

            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"title-name\"", "<", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = title;
                }
            }

            string bishu = string.Empty;
            // For a range such as '1500-2000', only the text before '-' reaches TryParsePrice. The
            // rent text is not cleared of markup first.
            if (FFHelper.TrySubString1(html, "期望租金：", "</li>", out bishu))
            {
                if (bishu.Contains("-"))
                {
                    FFHelper.TrySubString1(bishu, "", "-", out bishu);
                    PerDataExtracter.TryParsePrice(bishu, ref data);
                }
                else
                {
                    PerDataExtracter.TryParsePrice(bishu, ref data);
                }
            }

            if (FFHelper.TrySubString1(html, "期望售价：", "</li>", out bishu))
            {
                // The sale price is cleared of markup first. Besides ranges, a value containing
                // '以', such as '100万以上', is cut before '以'.
                bishu = FFHelper.ClearHTML(bishu);
                if (bishu.Contains("-"))
                {
                    FFHelper.TrySubString1(bishu, "", "-", out bishu);
                    PerDataExtracter.TryParsePrice(bishu, ref data);
                }
                else if(bishu.Contains("以"))
                {
                    FFHelper.TrySubString1(bishu, "", "以", out bishu);
                    PerDataExtracter.TryParsePrice(bishu, ref data);
                }
                else
                {
                    PerDataExtracter.TryParsePrice(bishu, ref data);
                }
            }
            string shi = string.Empty;

            if (FFHelper.TrySubString1(context.Html, "期望户型：", "</li>", out shi))
            {
                PerDataExtracter.TryParseHouseType1(shi, ref data);
            }

            string city = string.Empty;

            if (FFHelper.TrySubString1(context.Html, "期望区域：", "</li>", out city))
            {
                city = FFHelper.ClearHTML(city);

                if (city.Contains("("))
                {
                    FFHelper.TrySubString1(city, "", "(", out city);
                }
                
                // Region pieces are joined by '-' once any '(' part has been dropped. Index 0 is
                // not used, index 1 becomes Wymc and index 2 CommName, so 'A-B-C' gives Wymc 'B'
                // and CommName 'C'.
                var cityStringList = city.Split(new Char[] { '-' });

                if (cityStringList.Length > 1)
                {
                    data.Wymc = cityStringList[1];
                }
                if (cityStringList.Length > 2)
                {
                    data.CommName = cityStringList[2];
                }
            }

            if (FFHelper.TrySubString1(context.Html, "期望小区：", "</li>", out city))
            {
                city = FFHelper.ClearHTML(city);

                // Only the part before '-' is kept as AreaName.
                if (city.Contains("-"))
                {
                    FFHelper.TrySubString1(city, "", "-", out city);
                }

                data.AreaName = city;             
            }

            if (FFHelper.TrySubString1(context.Html, "期望地点：", "</li>", out city))
            {
                city = FFHelper.ClearHTML(city);              
                data.Address = city;
            }

            //客户姓名*********************************************************
            string customer = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "在线联系：", "</i>", out customer))
            {
                data.CustomerData.Customer = FFHelper.ClearHTML(customer);
            }

            //联系电话*********************************************************
            string telphone = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "联系方式：", "</em>", out telphone))
            {
                // A phone shown as an image is stored as an absolute URL, built from the src and
                // the page URL.
                if (telphone.Contains("img"))
                {
                    if (FFHelper.TrySubString1(telphone, "src=\"", "\"", out telphone))
                    {
                        data.CustomerData.CustomerTelImgUrl = FFHelper.GetAbsoluteUrl(telphone, context.PageUrl);
                    }
                }
                else
                {
                    // A masked number ('****') is read from data-phone. Without that attribute,
                    // the Customer field, not the phone, receives '需登录ganji查看'.
                    if (FFHelper.ContainsString(telphone, "****"))
                    {
                        string tel = string.Empty;
                        if (FFHelper.TrySubString1(telphone, "data-phone=\"", "\"", out tel))
                        {
                            data.CustomerData.CustomerTel = FFHelper.ClearHTML(tel);
                        }
                        else
                        {
                            data.CustomerData.Customer = "需登录ganji查看";
                        }
                    }
                    else
                    {
                        // A plain number is taken after '>' with its spaces removed.
                        if (FFHelper.TrySubString3(telphone, ">", "", out telphone))
                            data.CustomerData.CustomerTel = FFHelper.ClearStrings(telphone, new string[] { " " });
                    }
                }
            }
        }
    }
}
