/*
 * Fills HouseData from a listing page whose fields all sit between the roombase-top and
 * roombase-people markers. If that block is missing, the method returns with only SubType set. A
 * price strip split on closing spans supplies price, area and layout. Labelled divs supply floor,
 * orientation, fitment, community name and address, and a bracketed group in the address supplies
 * Wymc and CommName. When context.IsBrowser is true it also reads type, age and description, then
 * builds a gallery request from attributes on js_detail_bigimg. It downloads that fragment and
 * keeps only 1000x750 image URLs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using HouseCommon;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using System.Web;



namespace HouseClient.WebInfoExtracter.Website
{
    public class CentalineBrowser_House_Template3
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // SubType is set before the early return so it holds even for pages without the block.
            // The browser section may later change it to 别墅.
            data.SubType = HouseDataSubType.住宅二手房;//中原直接只有二手房
            string html_context = context.Html;
            string source1 = string.Empty;
            if (!FFHelper.TrySubString1(html_context, "\"roombase-top\"", "\"roombase-people\"", out source1))
            {
                return;
            }

            HtmlElement heTitle = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h5", ref heTitle))
            {
                // Only leading whitespace is removed; trailing text is kept as is.
                data.Title = heTitle.Text.TrimStart();

            }


            #region 属性
            string source2 = string.Empty;
            if (FFHelper.TrySubString1(source1, "\"roombase-price", "</div>", out source2))
            {
                if (FFHelper.TrySubString1(source2, ">", "", out source2))
                {
                    // Closing spans become ';' before markup is stripped, so each span's text
                    // forms its own segment. For example, "115.0万" hits the 万 branch, "115.0" goes
                    // to TryParsePrice and DataType becomes 二手房. "99.00平方米" falls through to the
                    // area branch, and a bare "3300000元" matches no branch and is ignored.
                    source2 = source2.Replace("</span>", ";");
                    source2 = FFHelper.ClearHTML(source2);

                    ///3300000元&nbsp;115.0万&nbsp;3室2厅1卫&nbsp;99.00平方米
                    foreach (string s in source2.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string source3 = string.Empty;
                        // The monthly-rent suffix is tested before 万, so a segment such as "1万元/月"
                        // is parsed as rent rather than sale.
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
                        else if (FFHelper.ContainsString(s, "平"))
                        {
                            string source4 = string.Empty;
                            PerDataExtracter.TryParseBuildArea(s, ref data);
                        }
                        else if (FFHelper.ContainsString(s, "室"))
                        {
                            PerDataExtracter.TryParseHouseType1(s, ref data);
                        }
                    }
                }
            }

            ///楼层
            string source5 = string.Empty;
            // Floor, orientation and fitment are located by the last character of their labels
            // plus the full-width colon, read up to the next closing div.
            if (FFHelper.TrySubString1(source1, "层：", "</div>", out source5))
            {
                PerDataExtracter.TryParseHouseFloor(source5, ref data);
            }
            string source6 = string.Empty;
            if (FFHelper.TrySubString1(source1, "向：", "</div>", out source6))
            {
                data.HouseOri = FFHelper.ClearHTML(source6);
            }

            ///简装
            string source7 = string.Empty;
            if (FFHelper.TrySubString1(source1, "修：", "</div>", out source7))
            {
                data.FitmentType = FFHelper.ClearHTML(source7);
            }

            ///小区名称、小区地址 【租售中心/应急咨询热线/产权机构/经纪人】
            string source8 = string.Empty;
            if (FFHelper.TrySubString1(source1, "小区名称：", "</div>", out source8))
            {
                data.AreaName = FFHelper.ClearHTML(source8);
            }
            // When the address contains a 【…】 group, its slash-separated parts fill Wymc and
            // CommName, and only the text before 【 is kept. For example, "X路1号【A/B】" gives Wymc
            // "A", CommName "B" and Address "X路1号".
            if (FFHelper.TrySubString1(source1, "小区地址：", "</div>", out source8))
            {
                source8 = FFHelper.ClearHTML(source8);
                if (FFHelper.ContainsString(source8, "【"))
                {
                    string source14 = string.Empty;
                    FFHelper.TrySubString1(source8, "【", "】", out source14);
                    string[] arr = source14.Split(new char[] { '/' });
                    if (arr.Length > 0)
                    {
                        data.Wymc = arr[0];

                    }
                    if (arr.Length>1)
                    {
                        data.CommName = arr[1];
                    }
                    FFHelper.TrySubString1(source8, "", "【", out source8);
                }

                data.Address = source8;
            }
            #endregion

            #region  浏览器信息
            // The remaining fields are read only when context.IsBrowser is true.
            if (context.IsBrowser)
            {
                ///类型
                string source3 = string.Empty;
                if (FFHelper.TrySubString1(source1, "类型：", "</li>", out source3))
                {
                    source3 = FFHelper.ClearHTML(source3);
                    if (source3.Contains("别墅"))
                    {
                        data.SubType = HouseDataSubType.别墅;
                    }
                }
                ///房龄
                string source4 = string.Empty;
                // Age is the last integer found between the "代：" label and the first "年".
                if (FFHelper.TrySubString1(source1, "代：", "年", out source4))
                {
                    data.HouseAge = FFHelper.SubLastIntFromString(source4);
                }

                ///其他信息
                HtmlElement he_desc = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.HEName_Class_Value, "ul", "ul_postdescription", ref he_desc))
                {
                    foreach (var element in he_desc.GetElementsByTagName("p"))
                    {
                        // Each paragraph's text is appended with "<br />" after it. Anything
                        // already in Content stays in front.
                        data.Content += element.Text + "<br />";
                    }
                }

                ///获取图片
                string source9674 = string.Empty;
                if (FFHelper.TrySubString1(context.Html, "\"js_detail_bigimg\"", ">", out source9674))
                {
                    // "postid:'36a57514-fa7d-4a5a-90f6-543bf93dc98a',cestcode:'du',posttype:'zcshou',ishot:'',defaultimg:'du1/201609/1472473826161M264.jpg',defaultimgext:'img|jpg',hasvideo:false">
                    string source_codeid = string.Empty;
                    // Each request parameter is read from the js_detail_bigimg tag text, which
                    // ends at the tag's first '>', between the key's opening quote and the next
                    // quote.
                    FFHelper.TrySubString1(source9674, "postid:'", "'", out source_codeid);

                    string source_cestcode = string.Empty;
                    FFHelper.TrySubString1(source9674, "cestcode:'", "'", out source_cestcode);

                    string source_posttype = string.Empty;
                    FFHelper.TrySubString1(source9674, "posttype:'", "'", out source_posttype);

                    string source_ishot = string.Empty;
                    FFHelper.TrySubString1(source9674, "ishot:'", "'", out source_ishot);

                    string source_defaultimg = string.Empty;
                    FFHelper.TrySubString1(source9674, "defaultimg:'", "'", out source_defaultimg);

                    string source_defaultimgext = string.Empty;
                    FFHelper.TrySubString1(source9674, "defaultimgext:'", "'", out source_defaultimgext);

                    string source_hasvideo = string.Empty;
                    FFHelper.TrySubString1(source9674, "hasvideo:'", "'", out source_hasvideo);

                    // Only defaultimg and defaultimgext are URL-encoded, since they may hold '/'
                    // or '|'. The relative endpoint is then resolved against the page URL.
                    string photourl = string.Format("/page/v1/ajax/detailimg2015.aspx?postid={0}&cestcode={1}&posttype={2}&ishot={3}&defaultimg={4}&defaultimgext={5}&hasvideo={6}", source_codeid, source_cestcode, source_posttype, source_ishot, System.Web.HttpUtility.UrlEncode(source_defaultimg), System.Web.HttpUtility.UrlEncode(source_defaultimgext), source_hasvideo);
                    string url = FFHelper.GetAbsoluteUrl(photourl, context.PageUrl);

                    string source207 = string.Empty;
                    string errormsg = string.Empty;
                    HousePostData hpostdata = new HousePostData(System.Text.Encoding.UTF8, new HttpClient());
                    // The gallery fragment is downloaded synchronously into source207 and parsed
                    // as a separate document.
                    hpostdata.DownloadString(url, url, null, ref source207, ref errormsg);

                    HtmlDocument doc = HtmlDocument.Create(source207);
                    List<HtmlElement> imgs = doc.GetElementsByTagName("img");
                    foreach (var i in imgs)
                    {
                        HouseImage img = new HouseImage();
                        // Image URLs come from lazysrc rather than src and are resolved against
                        // the page URL. Only those containing "1000x750" are kept, so other sizes
                        // of the same picture are dropped.
                        img.Image = FFHelper.GetAbsoluteUrl(i.GetAttributeString("lazysrc", ""), context.PageUrl);
                        if (img.Image.ContainsString("1000x750"))
                        {
                            data.AddPictureByHouseImage(img);
                        }
                    }
                }
            }
            #endregion
        }

    }
}
