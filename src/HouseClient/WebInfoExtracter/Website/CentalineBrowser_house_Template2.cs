/*
 * Fills HouseData from another listing layout, requiring the block between the base-info and
 * mphonebox markers. The "基本信息" line before binL is split on commas, and each piece is classed by
 * keyword as price, layout, area, floor, orientation, fitment or age. The navcon breadcrumb
 * supplies Wymc, CommName, the community name and the address. In browser mode it also takes the
 * description between two HTML comment markers. It then fetches the gallery fragment by a post id
 * cut from the page URL.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using HouseCommon;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using System.Web;

namespace HouseClient.WebInfoExtracter.Website
{
    public class CentalineBrowser_House_Template2
    {
        public static void GetDetailResult(CollectContext context, ref  HouseData data)
        {
            //{predict:"Y",view:"050200",visittotal_ele:"visittotal",url_windows:"/rent/4166044/",type_ele:"visittotal_type",type_value:"租房"}

            data.SubType = HouseDataSubType.住宅二手房;//中原直接只有二手房
            string html_context = context.Html;
            string source1 = string.Empty;
            if (!FFHelper.TrySubString1(html_context, "\"base-info\"", "\"mphonebox\"", out source1))
            {
                return;
            }

            HtmlElement heTitle = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref heTitle))
            {
                data.Title = heTitle.Text.TrimStart();
            }

            #region 属性
            string source2 = string.Empty;
            if (FFHelper.TrySubString1(source1, "", "\"binL\"", out source2))
            {
                if (FFHelper.TrySubString2(source2, "基本信息：", "<", out source2))
                {
                    // "-->" is turned into a comma so that text split by comment ends also
                    // separates into pieces. Both ASCII and full-width commas are split points
                    // below.
                    source2 = FFHelper.ClearHTML(source2).Replace("-->", ",");

                    ///3300000元&nbsp;115.0万&nbsp;3室2厅1卫&nbsp;99.00平方米
                    foreach (string s in source2.Split(new char[] { ',','，' }))
                    {
                        // A piece holding a price marker or "室" is sent to price parsing and also,
                        // whole, to layout parsing. Because this test comes first, a piece with
                        // both "室" and "平" never reaches area parsing.
                        if (FFHelper.ContainsString(s, "元/月") || FFHelper.ContainsString(s, "万") || FFHelper.ContainsString(s, "室"))
                        {
                            string source3 = string.Empty;
                            if (FFHelper.TrySubString1(s, "", "元/月", out source3))
                            {
                                PerDataExtracter.TryParsePrice(source3, ref data);
                                data.DataType = HouseDataType.租房;
                            }
                            else if (FFHelper.TrySubString1(s, "", "万", out source3))
                            {
                                PerDataExtracter.TryParsePrice(source3, ref data);
                                data.DataType = HouseDataType.二手房;
                            }

                            string source4 = string.Empty;
                            PerDataExtracter.TryParseHouseType1(s, ref data);

                        }
                        else if (FFHelper.ContainsString(s, "平"))
                        {
                            string source4 = string.Empty;
                            PerDataExtracter.TryParseBuildArea(s, ref data);
                        }
                        else if (FFHelper.ContainsString(s, "层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(s, ref data);
                        }
                        else if (FFHelper.ContainsString(s, "东", "南", "西", "北"))
                        {
                            data.HouseOri = FFHelper.ClearHTML(s);
                        }
                        else if (FFHelper.ContainsString(s, "毛", "简", "普", "精", "豪", "装"))
                        {
                            data.FitmentType = FFHelper.ClearHTML(s);
                        }
                        else if (FFHelper.ContainsString(s,"年"))
                        {
                            // Age is the last integer before "年" in the piece.
                            data.HouseAge = FFHelper.SubLastIntFromString(s,"年");
                        }
                    }
                }
            }

            ///楼盘名 
            HtmlElement heWymc = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.HEClass_Value, "span", "navcon", ref heWymc))
            {
                List<string> adas = FFHelper.SplitByHtmlElement(heWymc.HTML, "a");
                // The first two breadcrumb links are skipped; the third goes to Wymc and the
                // fourth to CommName.
                if (adas.Count > 2)
                {
                    data.Wymc = adas[2];
                }
                if (adas.Count > 3)
                {
                    data.CommName = adas[3];
                }
                string source4 = string.Empty;
                if (FFHelper.TrySubString1(heWymc.HTML, "<h3>", "</h3>", out source4))
                {
                    data.AreaName = FFHelper.ClearHTML(source4);
                }

                // The address is read from the base-info block but sits inside this branch, so it
                // is set only when the navcon span exists.
                if (FFHelper.TrySubString1(source1, "小区地址：", 5, "</p>", out source4))
                {
                    data.Address = FFHelper.ClearHTML(source4);
                }

            }

            #endregion

            if (context.IsBrowser)
            {
                #region 房源描述内容
                string source5 = string.Empty;
                if (FFHelper.TrySubString1(context.Html, "<!-- 物业顾问房评 -->", "<!-- 成交记录 --", out source5))
                {
                    // The description is the raw text between the two comment markers, with the
                    // "经纪人房评" heading removed.
                    data.Content = FFHelper.ClearStrings(source5, "经纪人房评");
                }
                #endregion

                ///获取图片
                string source6 = string.Empty;
                // The post id is cut from the page URL between "/" and ".html" and appended
                // unencoded to the gallery endpoint.
                FFHelper.TrySubString3(context.PageUrl, "/", ".html", out source6);

                string url = FFHelper.GetAbsoluteUrl("/page/v1/ajax/detailimg.aspx?postid=" + source6, context.PageUrl);
                string source07 = string.Empty;
                string errmsg = string.Empty;


                HousePostData postdata = new HousePostData(Encoding.UTF8, new HttpClient());
                postdata.DownloadString(url, url, null ,ref source07 ,ref errmsg ); 
                HtmlDocument doc = HtmlDocument.Create(source07);
                List<HtmlElement> imgs = doc.GetElementsByTagName("img");
                foreach (var i in imgs)
                {
                    HouseImage img = new HouseImage();
                    // The lazysrc value is stored as given, neither resolved against the page URL
                    // nor filtered by size, and each img in the fragment is added.
                    img.Image = i.GetAttributeString("lazysrc", "");
                    data.AddPictureByHouseImage(img);
                }
                 
            }
        }
    }
}
