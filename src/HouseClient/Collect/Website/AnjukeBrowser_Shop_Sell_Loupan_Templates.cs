/*
 * Fills a HouseData record from a property-listing page, with one static GetDetailResult for each
 * page layout: a shop or office listing, a second-hand house sale, and a new-development (Loupan)
 * page. Each method cuts labelled fragments out of context.Html by substring search, or finds
 * elements in context.HtmlDocument by class, id or tag. It then passes the raw fragments to
 * PerDataExtracter, which parses price, area, room layout and floor. Only the shop method builds
 * context.HtmlDocument when it is null; the other two read it without creating it. The development
 * method also downloads several linked pages one after another through PageDownload, and GetImage
 * sorts gallery image URLs into data.Images and data.AreaImages under count caps.
 */
namespace HouseClient.Collect.Website
{
    using System;
    using System.Collections.Generic;
    using Openlab.Utils.Html;
    using HouseClient.WebInfoExtracter;
    using System.Collections;
    /// <summary>
    /// Reads a shop or office listing and decides sale versus rent from which price label appears
    /// in the info list.
    /// </summary>
    public class AnjukeBrowser_Shop_T_1
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // Builds the parsed document from context.Html only when the caller has not set one,
            // so every element lookup below has a document to search.
            if (context.HtmlDocument == null)
                context.HtmlDocument = HtmlDocument.Create(context.Html);
            var htmlTitle = string.Empty;
            // The first cut takes the first h2 fragment, and the second starts after its first
            // ">", which drops the rest of the opening tag before ClearHTML strips the remaining
            // markup.
            if (FFHelper.TrySubString1(context.Html, "<h2", "</h2>", out htmlTitle))
            {
                if (FFHelper.TrySubString1(htmlTitle, ">", "", out htmlTitle))
                {
                    data.Title = FFHelper.ClearHTML(htmlTitle);
                }
            }
            var htmlBaseInfo = string.Empty;
            HtmlElement elem = null;
            // Every label search below runs on this list's HTML with &nbsp; removed; if the list
            // is not found, htmlBaseInfo stays empty and those searches run against an empty
            // string.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "ul", "wv-info-list", ref elem))
            {
                htmlBaseInfo = elem.HTML.Replace("&nbsp;", "");
            }
            var priceInfo = string.Empty;
            // The sale label is tried first and sets DataType to Sell; the two rent labels are
            // tried only when it is absent, so a page showing both keeps the sale price.
            if (FFHelper.TrySubString1(htmlBaseInfo, "价：", 5, "</span>", out priceInfo))
            {

                data.DataType = HouseDataType.Sell;

                PerDataExtracter.TryParsePrice(priceInfo, ref data);
            }
            else if (FFHelper.TrySubString1(htmlBaseInfo, "总租金：", "</span>", out priceInfo))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(priceInfo, ref data);
            }
            else if (FFHelper.TrySubString1(htmlBaseInfo, "月租金：", "</span>", out priceInfo))
            {
                data.DataType = HouseDataType.Rent;
                PerDataExtracter.TryParsePrice(priceInfo, ref data);
            }

            var areaInfo = string.Empty;
            if (FFHelper.TrySubString1(htmlBaseInfo, "面积：", "</span>", out areaInfo))
            {
                PerDataExtracter.TryParseBuildArea(areaInfo, ref data);
            }

            var floorInfo = string.Empty;
            // The floor text must be a bare integer once tags are cleared; if int.TryParse fails,
            // FloorNum is set to 0.
            if (FFHelper.TrySubString1(htmlBaseInfo, "层：", "</span>", out floorInfo))
            {
                floorInfo = FFHelper.ClearHTML(floorInfo);
                int.TryParse(floorInfo, out data.HouseFloor.FloorNum);
            }
            // ProFloor is set to 1 whether or not a floor value was found.
            data.HouseFloor.ProFloor = 1;

            var wyh = string.Empty;
            // AreaName set here is overwritten by the breadcrumb loop below whenever the trail has
            // a fifth link.
            if (FFHelper.TrySubString1(htmlBaseInfo, "盘：", "</span>", out wyh))
            {
                data.AreaName = FFHelper.ClearHTML(wyh);
            }

            var address = string.Empty;
            if (FFHelper.TrySubString1(htmlBaseInfo, "址：", "</span>", out address))
            {
                data.Address = FFHelper.ClearHTML(address);
            }


            var htmlPath = string.Empty;
            // The breadcrumb is split into its anchor elements, and the category words are
            // stripped from each one; zero-based positions 2, 3 and 4 fill Wymc, CommName and
            // AreaName, and every other link is ignored. With five links, the third becomes Wymc
            // and the fifth AreaName.
            if (FFHelper.TrySubString1(context.Html, "\"p_1180 p_crumbs\"", "</div>", out htmlPath))
            {
                var paths = FFHelper.SplitByHtmlElement(htmlPath, "a");
                for (var i = 0; i < paths.Count; i++)
                {
                    var path = paths[i];
                    var p = FFHelper.ClearStrings(path, "商铺", "写字楼", "出租", "出售");
                    if (i == 2)
                    {
                        data.Wymc = p;
                    }
                    else if (i == 3)
                    {
                        data.CommName = p;
                    }
                    else if (i == 4)
                    {
                        data.AreaName = p;
                    }
                }

            }

            HtmlElement elemCustomerTel = null;
            // Phone and contact name are taken from elements whose class matches exactly, with
            // surrounding whitespace trimmed.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "div", "wv-info-tel", ref elemCustomerTel))
            {
                data.CustomerData.CustomerTel = elemCustomerTel.Text.Trim();
            }
            HtmlElement elemCustomer = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "p", "wv-person-name", ref elemCustomer))
            {
                data.CustomerData.Customer = elemCustomer.Text.Trim();
            }

            // Description and pictures are read only in browser mode; Content keeps the inner
            // markup rather than plain text.
            if (context.IsBrowser)
            {
                HtmlElement elemContent = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "div", "houseArticle", ref elemContent))
                {
                    data.Content = elemContent.InnerHtml;
                }

                HtmlElement elemPics = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "div", "housePic", ref elemPics))
                {
                    // Each img inside housePic becomes one HouseImage from its src attribute, with
                    // "" used when the attribute is absent.
                    foreach (var img in elemPics.GetElementsByTagName("img"))
                    {
                        var houseImage = new HouseImage();
                        houseImage.Image = img.GetAttributeString("src", "");
                        data.AddPictureByHouseImage(houseImage);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Reads a second-hand house sale page, taking fields from the breadcrumb, the prop_infor
    /// block, the description block and the gallery divs.
    /// </summary>
    public class AnjukeBrowser_House_Sell_Template1
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {

            HtmlElement indexTitle = null;
            // The title comes from the first h3 whose class is exactly "fl".
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "h3", "fl", ref indexTitle))
            {
                data.Title = indexTitle.Text.Trim();
            }
            var htmlPath = string.Empty;
            // The crumbs block is tried first and the first "content" block is the fallback. The
            // text after the first ">" has its "&gt;" separators turned into '-', markup and the
            // word 二手房 removed, and is split on '-'. For "A-B-C-D-E" this gives Wymc C, CommName
            // D, AreaName E; a hyphen inside a name shifts the later positions.
            if (FFHelper.TrySubString1(context.Html, "\"p_1180 p_crumbs\"", "</div>", out htmlPath) || FFHelper.TrySubString1(context.Html, "\"content\"", "</div>", out htmlPath))
            {
                if (FFHelper.TrySubString1(htmlPath, ">", "", out htmlPath))
                {
                    htmlPath = htmlPath.Replace("&gt;", "-");
                    var paths = FFHelper.ClearHtmlAndStrings(htmlPath, "二手房").Split('-');

                    if (paths.Length > 2)
                    {
                        data.Wymc = paths[2];
                    }
                    if (paths.Length > 3)
                    {
                        data.CommName = paths[3];
                    }
                    if (paths.Length > 4)
                    {
                        data.AreaName = paths[4];
                    }
                }

            }
            HtmlElement baseInfo = null;
            // Each field is the text between its label and a terminator: price ends at "万", area
            // at "平", and the other fields at "</dd>".
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "div", "prop_infor", ref baseInfo))
            {
                var htmlBase = baseInfo.HTML;
                var priceInfo = string.Empty;
                if (FFHelper.TrySubString1(htmlBase, "售价", "万", out priceInfo))
                {
                    PerDataExtracter.TryParsePrice(priceInfo, ref data);
                }

                var areaInfo = string.Empty;
                if (FFHelper.TrySubString1(htmlBase, "面积", "平", out areaInfo))
                {
                    PerDataExtracter.TryParseBuildArea(areaInfo, ref data);
                }


                var typeInfo = string.Empty;
                if (FFHelper.TrySubString1(htmlBase, "房型", "</dd>", out typeInfo))
                {
                    PerDataExtracter.TryParseHouseType1(typeInfo, ref data);
                }
                var floorInfo = string.Empty;
                if (FFHelper.TrySubString1(htmlBase, "楼层", "</dd>", out floorInfo))
                {
                    PerDataExtracter.TryParseHouseFloor(floorInfo, ref data);
                }
                var fitmentInfo = string.Empty;
                if (FFHelper.TrySubString1(htmlBase, "装修", "</dd>", out fitmentInfo))
                {
                    data.FitmentType = FFHelper.ClearHTML(fitmentInfo);
                }
                var houseOriInfo = string.Empty;
                if (FFHelper.TrySubString1(htmlBase, "朝向", "</dd>", out houseOriInfo))
                {
                    data.HouseOri = FFHelper.ClearHTML(houseOriInfo);
                }
                var yearInfo = string.Empty;
                if (FFHelper.TrySubString1(htmlBase, "建造年代", "</dd>", out yearInfo))
                {
                    // HouseAge set here is overwritten below when the page-wide 建造年代 dt label is
                    // found.
                    data.HouseAge = PerDataExtracter.ParseHouseYear(yearInfo);
                }
                var address = string.Empty;
                // The address label is matched as a complete dt element, and the "(地图)" text is
                // removed along with the markup.
                if (FFHelper.TrySubString1(htmlBase, "<dt>地址</dt>", "</dd>", out address))
                {
                    address = FFHelper.ClearHtmlAndStrings(address, "(地图)");
                    data.Address = address;
                }
            }

            HtmlElement elemContent0 = null;
            // Content starts as the whole pro_detail HTML, then the extra-info block's HTML is cut
            // out of it, and finally the 房源编号 label and everything up to the next "<" is removed.
            // For example, "房源编号123<" loses "房源编号123".
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "div", "pro_detail", ref elemContent0))
            {
                data.Content = elemContent0.HTML;
                HtmlElement text0 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(elemContent0, TryGetHEByTagEnum.ByClassEqual, "div", "text-mute extra-info", ref text0))
                {
                    data.Content = FFHelper.ClearStrings(elemContent0.HTML, text0.HTML);
                }
                if (FFHelper.ContainsString(data.Content, "房源编号"))
                {
                    var _content = string.Empty;
                    FFHelper.TrySubString1(data.Content, "房源编号", "<", out _content);
                    _content = ("房源编号" + _content);
                    data.Content = FFHelper.ClearStrings(data.Content, _content);
                }
            }
            //经纪人
            HtmlElement e = context.HtmlDocument.GetElementById("broker_true_name");
            if (e != null) data.CustomerData.Customer = e.Text;
            //手机
            HtmlElement elemCustomerTel1 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "div", "broker_icon broker_tel dark_grey", ref elemCustomerTel1))
            {
                data.CustomerData.CustomerTel = elemCustomerTel1.Text.Trim();
            }
            //建造年代
            var bulidAgeInfo = string.Empty;
            // The year is read from the whole page. A range keeps only the part before the first
            // '-', so "2005-2008" becomes "2005" before ParseHouseYear.
            if (FFHelper.TrySubString1(context.Html, "建造年代</dt>", "</dd>", out bulidAgeInfo))
            {
                bulidAgeInfo = FFHelper.ClearHTML(bulidAgeInfo);
                if (FFHelper.ContainsString(bulidAgeInfo, "-"))
                {
                    FFHelper.TrySubString1(bulidAgeInfo, "", "-", out bulidAgeInfo);
                }
                data.HouseAge = PerDataExtracter.ParseHouseYear(bulidAgeInfo);
            }
            // ImageType is true only while the first picCon div is processed and is switched off
            // after it, so qualifying images in any later picCon div go to AreaImages as NoSure.
            bool ImageType = true;
            foreach (var parent in context.HtmlDocument.GetElementsByTagName("div"))
            {
                if (!FFHelper.EqualsString(parent.CssClass, "picCon"))
                {
                    continue;
                }
                var ImageCount = 0;
                var imgs = parent.GetElementsByTagName("img");
                foreach (var image in imgs)
                {
                    // An img is considered only if its markup mentions data-src; an empty data-src
                    // falls back to src, and URLs without the "600x450" token are skipped.
                    if (FFHelper.ContainsString(image.HTML, "data-src"))
                    {
                        var imageUrl = string.Empty;
                        imageUrl = image.GetAttributeString("data-src", "");
                        if (string.IsNullOrEmpty(imageUrl))
                        {
                            imageUrl = image.GetAttributeString("src", "");
                        }
                        if (!FFHelper.ContainsString(imageUrl, "600x450"))
                        {
                            continue;
                        }
                        var pic_file = new HouseImage();
                        pic_file.Image = imageUrl;
                        if (ImageType)
                        {

                            // ImageCount counts only accepted images, but imgs.Count includes
                            // every img in the div, so the last image becomes a HuXingTu only when
                            // every img qualified. With four qualifying images, the first three go
                            // to Images and the fourth to HouseTypeImages; if one is skipped, none
                            // is a HuXingTu.
                            ImageCount++;
                            if (ImageCount >= imgs.Count)
                            {
                                pic_file.ImageType = HouseImageEnum.HuXingTu;
                                data.HouseTypeImages.Add(pic_file);
                                continue;
                            }
                            else
                            {
                                pic_file.ImageType = HouseImageEnum.ShiYeTu;
                                data.Images.Add(pic_file);
                                continue;
                            }
                        }
                        pic_file.ImageType = HouseImageEnum.NoSure;
                        data.AreaImages.Add(pic_file);
                    }
                }
                if (ImageType)
                {
                    ImageType = false;
                    continue;
                }
            }
        }
    }

    /// <summary>
    /// Reads a new-development page and downloads its linked layout, video, detail and sample-room
    /// pages to complete the record.
    /// </summary>
    public class AnjukeBrowser_House_Loupan_Template
    {
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {

            // HouseAge defaults to the server's current year, because no build year is read from
            // this page.
            data.HouseAge = HouseGlobal.SrvDateTime.Year;
            HtmlElement elemAttribute5 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "div", "tags", ref elemAttribute5))
            {
                // A 别墅 tag switches SubType to LouYu.
                if (FFHelper.ContainsString(elemAttribute5.Text, "别墅"))
                {
                    data.SubType = HouseDataSubType.LouYu;
                }
            }

            // Price is assumed to be per square metre unless the price line shows otherwise.
            bool isPerMeter = true;
            var price = 0f;
            HtmlElement elePrice = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "dd", "price", ref elePrice))
            {
                HtmlElement priceHtml = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(elePrice, "p", ref priceHtml))
                {
                    HtmlElement priceEl = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(elePrice, "em", ref priceEl))
                    {
                        // The em is searched for inside the whole price dd, not only inside the p
                        // found above.
                        float.TryParse(priceEl.Text, out price);
                    }
                    // A zero price, whether missing or unparseable, falls back to the around-price
                    // span rounded down to a multiple of 100 (23456.7 becomes 23400), which is
                    // always treated as per square metre.
                    if (price == 0)
                    {
                        HtmlElement eleAroundPrice = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "dd", "around-price", ref eleAroundPrice))
                        {
                            HtmlElement aroundPriceEl = null;
                            if (OpenlabHtmlHelper.TryGetTopHtmlElement(eleAroundPrice, "span", ref aroundPriceEl))
                            {
                                var d = 0.00;
                                double.TryParse(aroundPriceEl.Text, out d);
                                price = (float)Math.Floor(d / 100) * 100;
                            }
                        }
                        isPerMeter = true;
                    }
                    else
                    {
                        // An explicit price counts as per square metre only when the p text
                        // contains "/㎡" or "/平"; otherwise it is used as a total price.
                        if (FFHelper.ContainsString(priceHtml.Text, "/㎡", "/平"))
                        {
                            isPerMeter = true;
                        }
                        else
                        {
                            isPerMeter = false;
                        }
                    }
                }
                // This runs only when a price dd exists and sets FloorNum to 5 when SubType is
                // WuYe.
                if (data.SubType == HouseDataSubType.WuYe)
                {
                    data.HouseFloor.FloorNum = 5;
                }
            }


            // The layout page URL is built by inserting "huxing-" after the last '/';
            // ".../loupan/123.html" becomes ".../loupan/huxing-123.html". With no '/', LastIndexOf
            // gives -1 and the prefix goes at the start.
            string string_url = context.PageUrl;
            int i = string_url.LastIndexOf("/");
            string_url = string_url.Insert(i + 1, "huxing-");
            var www1 = PageDownload.Download(string_url);

            var doc = HtmlDocument.Create(www1);
            HtmlElement type = null;
            // In the type-name block, the desc-v span gives the room layout, and the text from
            // "面积" to the next "<" gives the area after "约" is removed.
            if (OpenlabHtmlHelper.TryGetHtmlElement(doc, TryGetHEByTagEnum.ByClassEqual, "div", "type-name", ref type))
            {

                HtmlElement types = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(type, TryGetHEByTagEnum.ByClassEqual, "span", "desc-v", ref types))
                {

                    PerDataExtracter.TryParseHouseType1((types.Text), ref data);
                }
                var xx = string.Empty;
                if (FFHelper.TrySubString1(type.HTML, "面积", "<", out xx))
                {
                    xx = FFHelper.ClearStrings(xx, "约");
                    PerDataExtracter.TryParseBuildArea(xx, ref data);
                }
            }
            // Any layout count still zero after parsing is defaulted to 2 rooms and 1 of each
            // other kind; counts that were parsed are kept.
            if (data.HouseType.RoomCount == 0) data.HouseType.RoomCount = 2;
            if (data.HouseType.OfficeCount == 0) data.HouseType.OfficeCount = 1;
            if (data.HouseType.ToiletCount == 0) data.HouseType.ToiletCount = 1;
            if (data.HouseType.CookroomCount == 0) data.HouseType.CookroomCount = 1;
            // A per-metre price is turned into a total by multiplying by BuildArea and dividing by
            // 10000, so 30000 at 90 gives 270. If no area was parsed, BuildArea is 0 and so is the
            // price.
            if (isPerMeter)
            {
                data.Price = price * data.BuildArea / 10000;
            }
            else
            {
                data.Price = price;
            }
            //以下为视屏
            var video_index = context.Html.IndexOf("item-video");
            if (video_index > 0)
            {
                var videoText = "data-id=\"";
                var video_str_index = context.Html.IndexOf(videoText, video_index);
                if (video_str_index > 0)
                {
                    video_str_index = video_str_index + videoText.Length;
                    var next_index = context.Html.IndexOf("\"", video_str_index);
                    var videoUrl = context.Html.Substring(video_str_index, (next_index - video_str_index));
                    var urlVideo = HousePostBase.GetContextUrl(context.PageUrl, "/loupan/ajax/videorefresh-" + videoUrl + "/");
                    var htmlResult = PageDownload.Download(urlVideo);
                    // The reply is decoded as JSON; a non-object reply, or a missing play_url or
                    // f30_url entry, leaves VideoUrl unchanged.
                    var obj = JSON.JsonDecode(htmlResult);
                    var h = obj as Hashtable;
                    var h_play = h == null ? null : h["play_url"] as Hashtable;
                    if (h_play != null && h_play["f30_url"] != null)
                    {
                        var f30_url = h_play["f30_url"].ToString();
                        data.VideoUrl = f30_url;
                    }
                }
            }



            //以下为楼盘描述
            HtmlElement elemIndex5 = null;
            if (OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref elemIndex5))
            {
                // AreaName comes from the first h1 with its markup cleared.
                data.AreaName = FFHelper.ClearHTML(elemIndex5.Text);
            }

            var address = string.Empty;
            var address1 = string.Empty;
            // Inside the bracketed part of the address, the text is split on '-' with empty
            // entries dropped. The first piece, minus the current user's city name, becomes Wymc
            // and the second becomes CommName; the text after "]" becomes Address.
            if (FFHelper.TrySubString1(context.Html, "地址</dt>", "</span>", out address1))
            {
                if (FFHelper.TrySubString1(address1, "[", "]", out address))
                {
                    var paths = address.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (paths.Length > 0)
                    {
                        data.Wymc = FFHelper.ClearStrings(paths[0], HouseGlobal.CurrentUser.City);
                    }
                    if (paths.Length > 1)
                    {
                        data.CommName = paths[1];
                    }
                }
                if (FFHelper.ContainsString(address1, "]"))
                {
                    FFHelper.TrySubString1(address1, "]", "", out address);
                    data.Address = FFHelper.ClearHTML(address);
                }

            }
            HtmlElement elemIndex1 = null;
            // Only the first dt-item link is followed; its page supplies Title from its first h1
            // and Content from the first p in div.infos, as plain text.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "a", "dt-item", ref elemIndex1))
            {
                var htmlUrl = elemIndex1.GetAttributeString("href", "");
                var result = PageDownload.Download(htmlUrl);
                var detailDoc = HtmlDocument.Create(result);
                HtmlElement elemIndex3 = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(detailDoc, "h1", ref elemIndex3))
                {
                    data.Title = elemIndex3.Text.Trim();
                }
                HtmlElement elemIndex4 = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(detailDoc, TryGetHEByTagEnum.ByClassEqual, "div", "infos", ref elemIndex4))
                {
                    HtmlElement elemIndex = null;
                    if (OpenlabHtmlHelper.TryGetTopHtmlElement(elemIndex4, "p", ref elemIndex))
                    {
                        data.Content = elemIndex.Text.Trim();
                    }
                }


            }

            // Every nav link whose text contains 户型 is downloaded. Its lazy-load image URLs are
            // upsized from 240x180 to 1440x1080, and while HouseTypeImages holds at most 2 entries
            // each one is added as a HuXingTu, so three when the list starts empty. The rest wait
            // in moreTypeImages.
            var moreTypeImages = new List<string>();
            HtmlElement elemNav = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "div", "lp-nav", ref elemNav))
            {
                var navLinks = elemNav.GetElementsByTagName("a");
                foreach (var link in navLinks)
                {
                    if (FFHelper.ContainsString(link.Text, "户型"))
                    {
                        var typeUrl = link.GetAttributeString("href", "");
                        var typeHtml = PageDownload.Download(typeUrl);
                        var typeDoc = HtmlDocument.Create(typeHtml);
                        HtmlElement elemTypeList = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(typeDoc, TryGetHEByTagEnum.ByClassEqual, "div", "hx-list-mod", ref elemTypeList))
                        {
                            foreach (var img in elemTypeList.GetElementsByTagName("img"))
                            {
                                var imageUrl = img.GetAttributeString("imglazyload-src", "").Replace("240x180", "1440x1080");
                                if (data.HouseTypeImages.Count > 2)
                                {
                                    moreTypeImages.Add(imageUrl);
                                }
                                else
                                {
                                    var houseImage = new HouseImage();
                                    houseImage.Image = imageUrl;
                                    houseImage.ImageType = HouseImageEnum.HuXingTu;
                                    data.HouseTypeImages.Add(houseImage);
                                }
                            }
                        }
                    }
                }
            }

            HtmlElement elemCon = null;
            // Links under div.con whose href contains "/ybj.html" are downloaded, and their
            // others-pic images are upsized from 200x150 and added as ShiYeTu. The break stops
            // only the current page's image loop, so each further matching link still adds one
            // image even when Images already holds more than 5.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassEqual, "div", "con", ref elemCon))
            {
                var conLinks = elemCon.GetElementsByTagName("a");
                foreach (var link in conLinks)
                {
                    var linkUrl = link.GetAttributeString("href", "");
                    if (FFHelper.ContainsString(linkUrl, "/ybj.html"))
                    {
                        var sampleHtml = PageDownload.Download(linkUrl);
                        var sampleDoc = HtmlDocument.Create(sampleHtml);
                        HtmlElement elemPics = null;
                        if (OpenlabHtmlHelper.TryGetHtmlElement(sampleDoc, TryGetHEByTagEnum.ByClassEqual, "div", "others-pic", ref elemPics))
                        {
                            foreach (var img in elemPics.GetElementsByTagName("img"))
                            {
                                var imageUrl = img.GetAttributeString("imglazyload-src", "").Replace("200x150", "1440x1080");
                                var houseImage = new HouseImage();
                                houseImage.Image = imageUrl;
                                houseImage.ImageType = HouseImageEnum.ShiYeTu;
                                data.Images.Add(houseImage);
                                if (data.Images.Count > 5)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // Layout images beyond the first three are appended here, after the sample-room
            // images, as ShiYeTu and with no cap.
            foreach (var imageUrl in moreTypeImages)
            {
                var houseImage = new HouseImage();
                houseImage.Image = imageUrl;
                houseImage.ImageType = HouseImageEnum.ShiYeTu;
                data.Images.Add(houseImage);
            }
        }

        /// <summary>
        /// Parses its own html argument rather than the context page. It sorts images from every
        /// div.others-pic by category word and then appends selected categories to data in a fixed
        /// order.
        /// </summary>
        public static void GetImage(string html, ref HouseData data)
        {
            var siteplan = new List<string>();    //规划图
            var interior = new List<string>();     //效果图
            var unitImage = new List<string>();     //样板间
            var commutation = new List<string>();     //实景图
            var matching = new List<string>();    //配套图
            var buildings = new List<string>();       //楼盘图
            var sand = new List<string>(); //沙盘图
            // Image URLs are upsized from 200x150 to 1200x800.
            var doc = HtmlDocument.Create(html);

            foreach (var ele in doc.GetElementsByTagName("div"))
            {
                if (FFHelper.EqualsString(ele.CssClass, "others-pic"))
                {
                    foreach (var image in ele.GetElementsByTagName("img"))
                    {
                        string url = image.GetAttributeString("imglazyload-src", "").Replace("200x150", "1200x800");
                        // The img markup is HTML-decoded so entity-escaped category words can
                        // still match. The first category found in the else-if order wins, and an
                        // image matching none is dropped.
                        string type = System.Web.HttpUtility.HtmlDecode(image.HTML);
                        if (FFHelper.ContainsString(type, "样板间"))
                        {
                            unitImage.Add(url);
                        }
                        else if (FFHelper.ContainsString(type, "实景图"))
                        {
                            commutation.Add(url);
                        }
                        else if (FFHelper.ContainsString(type, "效果图"))
                        {
                            interior.Add(url);
                        }
                        else if (FFHelper.ContainsString(type, "规划图"))
                        {
                            siteplan.Add(url);
                        }
                        else if (FFHelper.ContainsString(type, "配套图"))
                        {
                            matching.Add(url);
                        }
                        else if (FFHelper.ContainsString(type, "楼盘图"))
                        {
                            buildings.Add(url);
                        }
                        else if (FFHelper.ContainsString(type, "沙盘图"))
                        {
                            sand.Add(url);
                        }
                    }
                }
            }
            // The sample-room, real-photo and rendering lists go to Images as ShiYeTu, in that
            // order. Each loop adds before checking the cap of more than 5, so from an empty list,
            // ten sample-room URLs add 6 and the real-photo loop still adds a seventh.
            foreach (var img in unitImage)
            {
                var image = img;
                var houseImage = new HouseImage();
                houseImage.Image = image;
                houseImage.ImageType = HouseImageEnum.ShiYeTu;
                data.Images.Add(houseImage);
                if (data.Images.Count > 5)
                {
                    break;
                }
            }
            foreach (var plan in commutation)
            {
                var image = plan;
                var houseImage = new HouseImage();
                houseImage.Image = image;
                houseImage.ImageType = HouseImageEnum.ShiYeTu;
                data.Images.Add(houseImage);
                if (data.Images.Count > 5)
                {
                    break;
                }
            }
            foreach (var img in interior)
            {
                var image = img;
                var houseImage = new HouseImage();
                houseImage.Image = image;
                houseImage.ImageType = HouseImageEnum.ShiYeTu;
                data.Images.Add(houseImage);
                if (data.Images.Count > 5)
                {
                    break;
                }
            }
            // Site-plan and supporting-facility images go to AreaImages as NoSure, under the same
            // add-then-check pattern with a cap of more than 3.
            foreach (var img in siteplan)
            {
                var image = img;
                var houseImage = new HouseImage();
                houseImage.Image = image;
                houseImage.ImageType = HouseImageEnum.NoSure;
                data.AreaImages.Add(houseImage);
                if (data.AreaImages.Count > 3)
                {
                    break;
                }
            }
            foreach (var img in matching)
            {
                var image = img;
                var houseImage = new HouseImage();
                houseImage.Image = image;
                houseImage.ImageType = HouseImageEnum.NoSure;
                data.AreaImages.Add(houseImage);
                if (data.AreaImages.Count > 3)
                {
                    break;
                }
            }
        }

    }
}
