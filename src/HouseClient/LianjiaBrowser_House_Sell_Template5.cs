/*
 * Pulls one for-sale listing out of a detail page that uses a different layout from the other
 * template, writing into the HouseData passed by reference. GetDetailResult runs a fixed sequence:
 * title, price, community and district from the "maininfo-minor" list, then area, layout, floor,
 * fitment and orientation from the "js-baseinfo-header" block, then images. The description is not
 * taken from this page: when a "show more" link exists, its target is downloaded and parsed as a
 * second document. Gallery image addresses are rewritten to a fixed size path before being sorted
 * into area, floor-plan and general image lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Openlab.Utils.Html;

namespace HouseClient
{
    public class LianjiaBrowser_House_Sell_Template5
    {
        /// <summary>
        /// Writes fields only when their markers match, so missing sections leave earlier values in
        /// data; the description step blocks on a network download.
        /// </summary>
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            HtmlElement TitleHE = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref TitleHE))
            {
                data.Title = TitleHE.Text.Trim();
            }

            string priceTag = string.Empty;
            // The price uses the single-marker cut TrySubString5 on the "price-num" attribute, and
            // DataType is set to sale only when it succeeds.
            if (WebInfoExtracter.FFHelper.TrySubString5(context.Html, "\"price-num\"", out priceTag))
            {
                data.DataType = HouseDataType.出售;
                WebInfoExtracter.PerDataExtracter.TryParsePrice(priceTag, ref data);
            }

            HtmlElement baseInfoHE = null;

            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ul, "maininfo-minor maininfo-item", ref baseInfoHE))
            {
                string aroundHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfoHE.HTML, "小区名称", 5, "</span>", out aroundHTML))
                {
                    data.AreaName = WebInfoExtracter.FFHelper.ClearHtmlAndStrings(aroundHTML, "查看", "地图");
                    // A name like "Foo(Bar)" is cut to "Foo" by keeping the text before "(", and
                    // the result is written straight back into data.AreaName.
                    if (WebInfoExtracter.FFHelper.ContainsString(data.AreaName, "("))
                    {
                        WebInfoExtracter.FFHelper.TrySubString1(data.AreaName, "", "(", out data.AreaName);
                    }
                }

                // District and area come from the first parenthesised span in the block: its first
                // link goes to Wymc and its second to CommName.
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfoHE.HTML, "(", ")", out aroundHTML))
                {
                    List<string> districtHE = WebInfoExtracter.FFHelper.SplitByHtmlElement(aroundHTML, "a");
                    if (districtHE.Count > 0)
                    {
                        data.Wymc = districtHE[0];
                    }
                    if (districtHE.Count > 1)
                    {
                        data.CommName = districtHE[1];
                    }
                }
            }

            HtmlElement baseInfoHE2 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "js-baseinfo-header", ref baseInfoHE2))
            {
                string baseInfocontent = baseInfoHE2.HTML;
                string SquareHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "建筑面积", 5, "</span>", out SquareHTML))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseBuildArea(SquareHTML, ref data);
                }

                string typeHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "房屋户型", 5, "</span>", out typeHTML))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseType1(typeHTML, ref data);
                }

                string floorHTML = string.Empty;
                // Floor text goes to TryParseHouseFloor unchanged here, with no "底"/"顶" rewrite.
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "所在楼层", 5, "</span>", out floorHTML))
                {
                    WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(floorHTML, ref data);
                }

                string fitTypeHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "装修情况", 5, "</span>", out fitTypeHTML))
                {
                    data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(fitTypeHTML);
                }

                string oriTypeHTML = string.Empty;
                if (WebInfoExtracter.FFHelper.TrySubString1(baseInfocontent, "房屋朝向", 5, "</span>", out oriTypeHTML))
                {
                    data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(oriTypeHTML);
                }
            }

            HtmlElement contentHE = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.a, "c-show-more intro-show-more", ref contentHE))
            {
                // A new HousePostData with UTF-8 and a fresh HttpClient fetches the href of the
                // "show more" link; the returned HTML is parsed on its own, and data.Content comes
                // only from that second document.
                HousePostData post = new HousePostData(System.Text.Encoding.UTF8, new HttpClient());
                string contentUrl = contentHE.GetAttributeString("href", "");
                string contentContent = post.DownloadString(contentUrl);
                HtmlDocument htmlContent = HtmlDocument.Create(contentContent);
                HtmlElement contentCHE = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(htmlContent, TryGetHEByTagEnum.a, "div", ref contentCHE))
                {
                    data.Content = contentCHE.HTML;
                }
            }

            HtmlElement TypeImgs = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "roomListVue", ref TypeImgs))
            {
                // Every img under "roomListVue" is added as a floor-plan image with no filtering,
                // so an empty src still adds an entry.
                foreach (HtmlElement TypeImg in TypeImgs.GetElementsByTagName("img"))
                {
                    HouseImage HTypeImg = new HouseImage();
                    HTypeImg.Image = TypeImg.GetAttributeString("src", "");
                    HTypeImg.ImageType = HouseImageEnum.HouseTypeImg;
                    data.HouseTypeImages.Add(HTypeImg);
                }
            }

            HtmlElement houseImg = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.div, "houseImg", ref houseImg))
            {
                foreach(HtmlElement li in houseImg.GetElementsByTagName("img"))
                {
                    HouseImage img = new HouseImage();

                    img.Image = li.GetAttributeString("data-original", "");
                    string oldImgCode = string.Empty;
                    if (WebInfoExtracter.FFHelper.TrySubString1(img.Image, "gi/", ".jpg", out oldImgCode))
                    {
                        Uri urll = new Uri(img.Image);
                        img.Image = string.Format("{0}://{1}/fetch/img/ptgi/1280@1_5/{2}.jpg", urll.Scheme, urll.Host, oldImgCode);
                    }

                    // The HTML is also checked after entity decoding, so labels written as
                    // character entities still match.
                    string alt = System.Web.HttpUtility.HtmlDecode(li.HTML);
                    // "其他" is tested before "户型", so an image whose markup carries both goes to
                    // AreaImages.
                    if (WebInfoExtracter.FFHelper.ContainsString(li.HTML, "其他") || WebInfoExtracter.FFHelper.ContainsString(alt, "其他"))
                    {
                        img.ImageType = HouseImageEnum.AreaImg;
                        data.AreaImages.Add(img);
                    }
                    else if (WebInfoExtracter.FFHelper.ContainsString(li.HTML, "户型") || WebInfoExtracter.FFHelper.ContainsString(alt, "户型"))
                    {
                        img.ImageType = HouseImageEnum.HouseTypeImg;
                        data.HouseTypeImages.Add(img);
                    }
                    else
                    {
                        img.ImageType = HouseImageEnum.HouseItemImg;
                        data.Images.Add(img);
                    }

                }

            }
        }

    }
}
