/*
 * Fills a HouseData record for another shop page layout. Most fields come from the basic_xx list,
 * where each li pairs a <b> label with a <span> value and the label selects the target field. The
 * tel_area block gives Wymc and CommName, and quoted class markers give the contact's name and
 * phone. The description, service icons, images and the video address are read only when
 * context.IsBrowser is true. Unlike the other shop template, the title is used without HTML
 * clearing, and BaseService is cleared before it is refilled.
 */
using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    public class SoufunBrowser_Shop_Template6
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            String htmlsource = context.Html;

            #region 标题

            String bt = String.Empty;
            // The title is assigned as TrySubString5 returns it, with no ClearHTML step.
            if (FFHelper.TrySubString5(context.Html, "\"cont_tit\"", out bt))
            {
                data.Title = bt;
            }

            #endregion 标题

            HtmlDocument olhtml = HtmlDocument.Create(context.Html);

            HtmlElement het_dz = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(olhtml, TryGetHEByTagEnum.CssClass, "div", "basic_xx", ref het_dz))
            {
                foreach (HtmlElement item in het_dz.GetElementsByTagName("li"))
                {
                    HtmlElement het_left = null;
                    HtmlElement het_right = null;
                    // An li lacking either a top-level <b> or <span> is skipped; non-breaking
                    // spaces are removed from both texts before the label is matched.
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(item, "b", ref het_left) && OpenlabHtmlHelper.TryGetTopHtmlElement(item, "span", ref het_right))
                    {
                        String var_left = FFHelper.ClearHtmlAndStrings(het_left.Text, "\u00A0");
                        String var_right = FFHelper.ClearHtmlAndStrings(het_right.Text, "\u00A0");
                        // Labels are tested in order and the first match wins; a label containing
                        // either 总价 (total price) or 租 (rent) is sent to price parsing.
                        if (FFHelper.ContainsString(var_left, "总价") || FFHelper.ContainsString(var_left, "租"))
                        {
                            PerDataExtracter.TryParsePrice(var_right, ref data);
                        }
                        else if (FFHelper.ContainsString(var_left, "物业费"))
                        {
                            String wyf = String.Empty;
                            // The property fee keeps the text before 元, e.g. "3.5元/月" gives "3.5".
                            // Single.TryParse writes 0 to ServiceCharge when parsing fails, so
                            // unparseable text replaces any earlier value with 0.
                            if (FFHelper.TrySubString1(var_right, "", "元", out wyf))
                            {
                                Single.TryParse(wyf, out data.ServiceCharge);
                            }
                        }
                        else if (FFHelper.ContainsString(var_left, "面积"))
                        {
                            PerDataExtracter.TryParseBuildArea(var_right, ref data);
                        }
                        else if (FFHelper.ContainsString(var_left, "楼层"))
                        {
                            PerDataExtracter.TryParseHouseFloor(var_right, ref data);
                        }
                        else if (FFHelper.ContainsString(var_left, "装修"))
                        {
                            data.FitmentType = var_right;
                        }
                        else if (FFHelper.ContainsString(var_left, "楼盘名称"))
                        {
                            data.AreaName = var_right;
                        }
                        else if (FFHelper.ContainsString(var_left, "地址"))
                        {
                            data.Address = var_right;
                        }
                        else if (FFHelper.ContainsString(var_left, "类型"))
                        {
                            data.ShopData.ShopType = var_right;
                        }
                        else if (FFHelper.ContainsString(var_left, "分割"))
                        {
                        }
                    }
                }
            }

            String context_textArea = String.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"tel_area\"", "</div>", out context_textArea))
            {
                // Only the part after "域" and before "</p>" is split into link elements; link 0
                // gives Wymc and link 1 gives CommName, and missing links leave those fields
                // unchanged.
                if (FFHelper.TrySubString1(context_textArea, "域", "</p>", out context_textArea))
                {
                    List<String> list = FFHelper.SplitByHtmlElement(context_textArea, "a");
                    if (list.Count > 0)
                    {
                        data.Wymc = FFHelper.ClearHTML(list[0]);
                    }
                    if (list.Count > 1)
                    {
                        data.CommName = FFHelper.ClearHTML(list[1]);
                    }
                }
            }

            String zf_mfname = String.Empty;
            // Name and phone each come from their own class marker and are assigned only when
            // found.
            if (FFHelper.TrySubString5(context.Html, "\"zf_mfname\"", out zf_mfname))
            {
                data.CustomerData.Customer = zf_mfname;
            }

            String zf_mftel = String.Empty;
            if (FFHelper.TrySubString5(context.Html, "\"zf_mftel\"", out zf_mftel))
            {
                data.CustomerData.CustomerTel = zf_mftel;
            }

            if (context.IsBrowser)
            {
                //html中 <div class="depict_fang">
                HtmlElement depict_fang = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "div", "depict_fang", ref depict_fang))
                {
                    HtmlElement outer_fang = null;
                    // Content takes the HTML of the top-level ul inside depict_fang; without that
                    // ul, Content is left unchanged.
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(depict_fang, "ul", ref outer_fang))
                    {
                        data.Content = outer_fang.HTML;
                    }
                }

                #region 基本服务 配套服务

                HtmlElement mating_icon = null;
                //class="mating_icon"
                if (OpenlabHtmlHelper.TryGetHtmlElement(olhtml, TryGetHEByTagEnum.CssClass, "div", "mating_icon", ref mating_icon))
                {
                    // BaseService is cleared only once the mating_icon block is found, so it then
                    // holds just this page's dd texts; without the block, existing entries stay.
                    data.ShopData.BaseService.Clear();
                    List<HtmlElement> dds = mating_icon.GetElementsByTagName("dd");
                    foreach (HtmlElement item in dds)
                    {
                        data.ShopData.BaseService.Add(item.Text);
                    }
                }

                #endregion 基本服务 配套服务

                HtmlElement bigimgdiv = null;
                // Images are handled as in the other shop template: built from each img element,
                // with Image overwritten by the src attribute, or "" when src is absent.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.CssClass, "div", "bigImg", ref bigimgdiv))
                {
                    List<HtmlElement> imgdiv_kids = bigimgdiv.GetElementsByTagName("img");
                    foreach (HtmlElement img in imgdiv_kids)
                    {
                        HouseImage item = PerDataExtracter.ParseHouseImageByImageHtmlElement(img);
                        item.Image = img.GetAttributeString("src", "");
                        data.AddPictureByHouseImage(item);
                    }
                }

                #region 视频

                // The text between "var videourl " and ";" is cleaned step by step: for input =
                // "abc" the sequence gives = "abc", then  "abc", then "abc", and finally abc.
                String videoUrl = String.Empty;
                //var videourl = "http://video.focus.cn/showVideo.html?videoid=46063&shopid=33706&mainid=HOUSE_ID";
                if (FFHelper.TrySubString1(context.Html, "var videourl ", ";", out videoUrl))
                {
                    // Removes the leading "=" and the surrounding quotes, keeping any "=" inside
                    // the URL's query string.
                    videoUrl = videoUrl.Trim().TrimStart('=').Trim().Trim('"', '\'');
                    data.VideoUrl = videoUrl;
                }

                #endregion 视频
            }
        }

    }
}
