/*
 * Fills a HouseData from an office or property listing page by cutting labelled fragments out of
 * context.Html with string markers. The title is read first; everything else depends on the
 * listing block between inforTxt and tool (or floatNav), and the method returns after the title
 * when no such block exists. Price, area, layout, floor, names and address come from that block,
 * and agent data from the agentInf block. Only when context.IsBrowser is set are further fields,
 * the description and the images read from the block and the whole page.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowser_Office_Template4
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string html = context.Html;

            string title = string.Empty;
            // The h1 fragment starts at the title attribute; the text after the first '>' is the
            // heading, cleared of markup.
            if (FFHelper.TrySubString1(html, "\"title\"", "</h1>", out title))
            {
                if (FFHelper.TrySubString1(title, ">", "", out title))
                {
                    data.Title = FFHelper.ClearHTML(title);
                }
            }

            //主体内容
            string danzi = string.Empty;
            // The block ends at tool when present, otherwise at floatNav; when both fail, no field
            // below is set, agent and image data included.
            if (!FFHelper.TrySubString1(html, "\"inforTxt\"", "\"tool\"", out danzi)
                && !FFHelper.TrySubString1(html, "\"inforTxt\"", "\"floatNav\"", out danzi))
            {
                return;
            }

            // The price patterns run in turn, and each later match parses again. The "价：…万" pattern
            // also matches inside other labels such as "总价：…万", so it runs only when no "总价：" label is present.
            string pubtime = string.Empty;
            if (FFHelper.TrySubString1(danzi, "总价：", "万", out pubtime))
            {
                PerDataExtracter.TryParsePrice(pubtime, ref data);
            }
            if (FFHelper.TrySubString1(danzi, "金：", "元", out pubtime))
            {
                PerDataExtracter.TryParsePrice(pubtime, ref data);
            }
            if (!FFHelper.ContainsString(danzi, "总价：") && FFHelper.TrySubString1(danzi, "价：", "万", out pubtime))
            {
                PerDataExtracter.TryParsePrice(pubtime, ref data);
            }


            string sum = string.Empty;
            // Area is read up to ㎡ first, and up to 平米 only when no ㎡ form exists.
            if (FFHelper.TrySubString1(danzi, "面积：", "㎡", out sum))
            {
                PerDataExtracter.TryParseBuildArea(sum, ref data);
            }
            else if (FFHelper.TrySubString1(danzi, "面积：", "平米", out sum))
            {
                PerDataExtracter.TryParseBuildArea(sum, ref data);
            }

            string arch = string.Empty;
            // The '>' prefix means only a 型： whose preceding character is a tag end matches, not
            // one preceded by other text such as 户.
            if (FFHelper.TrySubString1(danzi, ">型：", "</dd>", out arch))
            {
                PerDataExtracter.TryParseHouseType1(arch, ref data);
            }

            string floor = string.Empty;
            if (FFHelper.TrySubString1(danzi, "层：", "</dd>", out floor))
            {
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
            }

            string youXiao = string.Empty;
            // The bracketed part of the name row holds links; each closing </a> becomes ';' before
            // markup is cleared, so '<a>X</a><a>Y</a>' gives 'X;Y;', split into Wymc X and
            // CommName Y.
            if (FFHelper.TrySubString1(danzi, "楼盘名称：", "</dt>", out youXiao)
                ||
                FFHelper.TrySubString1(danzi, "写字楼名称：", "</dt>", out youXiao)
                )
            {
                if (FFHelper.TrySubString1(youXiao, "(", ")", out youXiao))
                {
                    youXiao = youXiao.Replace("</a>", ";");
                    youXiao = FFHelper.ClearHTML(youXiao);
                    string[] names = youXiao.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    if (names.Length > 0)
                    {
                        data.Wymc = names[0];
                    }
                    if (names.Length > 1)
                    {
                        data.CommName = names[1];
                    }
                }
            }
            // The same row is searched again because youXiao was overwritten; its cleared text,
            // cut at '(' when it has one, becomes AreaName.
            if (FFHelper.TrySubString1(danzi, "楼盘名称：", "</dt>", out youXiao)
                ||
                FFHelper.TrySubString1(danzi, "写字楼名称：", "</dt>", out youXiao))
            {
                youXiao = FFHelper.ClearHTML(youXiao);
                if (FFHelper.ContainsString(youXiao, "("))
                {
                    if (FFHelper.TrySubString1(youXiao, "", "(", out youXiao))
                    { }
                }
                data.AreaName = youXiao;
            }

            if (FFHelper.TrySubString1(danzi, "址：", "</dt>", out youXiao))
            {
                youXiao = FFHelper.ClearHTML(youXiao);
                data.Address = youXiao;
            }

            //经纪人
            string manInfo = string.Empty;
            // The agentInf fragment stops at its first </div>, so labels after a nested div end
            // are not seen.
            if (FFHelper.TrySubString1(html, "\"agentInf\"", "</div>", out manInfo))
            {
                string sour = string.Empty;
                if (FFHelper.TrySubString1(manInfo, "人：", "</", out sour))
                {
                    data.CustomerData.Customer = FFHelper.ClearHTML(sour);
                }
                string Tel = string.Empty;
                if (FFHelper.TrySubString1(manInfo, "机：", "</", out Tel))
                {
                    data.CustomerData.CustomerTel = FFHelper.ClearHTML(Tel);
                }
                else
                {
                    // The mobilecode fallback searches the whole page, but only when the agentInf
                    // block exists and has no 机： label.
                    if (FFHelper.TrySubString1(html, "\"mobilecode\"", "</", out Tel))
                    {
                        if (FFHelper.TrySubString1(Tel, ">", "", out Tel))
                        {
                            data.CustomerData.CustomerTel = FFHelper.ClearHTML(Tel);
                        }
                    }
                }
            }

            if (context.IsBrowser)
            {
                var tferString = string.Empty;
                // The property type is searched in the whole page, not the listing block; only a
                // value containing 别墅 changes SubType, any other leaves it as it was.
                if (FFHelper.TrySubString1(context.Html, "物业类型：", "</dd>", out tferString))
                {
                    if (FFHelper.ContainsString(tferString, "别墅"))
                    {
                        data.SubType = HouseDataSubType.Villa;
                    }
                }

                var houseAge = string.Empty;
                if (FFHelper.TrySubString1(danzi, "代：", "年", out houseAge))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(houseAge);
                }

                string dire = string.Empty;
                if (FFHelper.TrySubString1(danzi, "向：", "</dd>", out dire))
                {
                    data.HouseOri = FFHelper.ClearHTML(dire);
                }

                string wxw = string.Empty;
                if (FFHelper.TrySubString1(danzi, "修：", "</dd>", out wxw))
                {
                    wxw = FFHelper.ClearHTML(wxw);
                    if (FFHelper.ContainsString(wxw, "("))
                    {
                        // Text from '(' on is dropped, e.g. 'A(B)' keeps 'A'.
                        FFHelper.TrySubString1(wxw, "", "(", out wxw);
                    }
                    data.FitmentType = wxw;
                }

                string winfo = string.Empty;
                if (FFHelper.TrySubString1(context.Html, "配套设施：", "</dt>", out winfo))
                {
                    winfo = FFHelper.ClearHTML(winfo);
                    // Facilities are split only at ASCII commas, and every resulting item, empty
                    // ones included, is appended to HouseHave.
                    data.RentData.HouseHave.AddRange(winfo.Split(','));
                }

                HtmlElement ccElement = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                    TryGetHEByTagEnum.Id, "div", "hsPro-pos", ref ccElement))
                {
                    data.Content = ccElement.HTML;
                }

                // Only img tags carrying one of the two error-handler markers are taken, and the
                // alt text sorts them: alt containing 型 gives a layout image, any other non-empty
                // alt a real photo, and an empty alt a map image whose address is the quoted part
                // of its onerror attribute.
                foreach (HtmlElement img in context.HtmlDocument.GetElementsByTagName("img"))
                {
                    if (FFHelper.ContainsString(img.HTML, "imgiserrordetial")
                        || FFHelper.ContainsString(img.HTML, "detailimgiserror"))
                    {
                        var temp = img.GetAttributeString("alt", "");
                        var tempHouseImage = new HouseImage();

                        if (FFHelper.ContainsString(temp, "型"))
                        {
                            // src2 is preferred, and src is used only when src2 is empty.
                            tempHouseImage.Image = img.GetAttributeString("src2", "");
                            if (string.IsNullOrEmpty(tempHouseImage.Image))
                            {
                                tempHouseImage.Image = img.GetAttributeString("src", "");
                            }
                            tempHouseImage.ImageType = HouseImageEnum.HouseTypeImage;
                            data.HouseTypeImages.Add(tempHouseImage);
                        }
                        else if (!string.IsNullOrEmpty(temp))
                        {
                            tempHouseImage.Image = img.GetAttributeString("src2", "");
                            if (string.IsNullOrEmpty(tempHouseImage.Image))
                            {
                                tempHouseImage.Image = img.GetAttributeString("src", "");
                            }
                            tempHouseImage.ImageType = HouseImageEnum.RealHouseImage;
                            data.Images.Add(tempHouseImage);
                        }
                        else
                        {
                            string oneroor = img.GetAttributeString("onerror", "");
                            if (string.IsNullOrEmpty(tempHouseImage.Image))
                            {
                                tempHouseImage.Image = img.GetAttributeString("src", "");
                            }
                            FFHelper.TrySubString1(oneroor, "'", "'", out oneroor);
                            tempHouseImage.Image = oneroor;
                            tempHouseImage.ImageType = HouseImageEnum.MapImage;
                            data.AreaImages.Add(tempHouseImage);
                        }
                    }
                }

                var imgJson = string.Empty;
                // The imgJson script value ends at its first ';'; every value between 'bimg':' and
                // the next quote becomes a map image, and the pattern without the leading quote is
                // tried only when the first finds nothing.
                if (FFHelper.TrySubString1(context.Html, "var imgJson", ";", out imgJson))
                {
                    var aa = FFHelper.Split(imgJson, "'bimg':'", "'");
                    if (aa.Count == 0)
                    {
                        aa = FFHelper.Split(imgJson, "bimg':'", "'");
                    }
                    foreach (var info in aa)
                    {
                        var tempHouseImage = new HouseImage();
                        tempHouseImage.Image = info;
                        tempHouseImage.ImageType = HouseImageEnum.MapImage;
                        data.AreaImages.Add(tempHouseImage);
                    }
                }
            }
        }
    }
}
