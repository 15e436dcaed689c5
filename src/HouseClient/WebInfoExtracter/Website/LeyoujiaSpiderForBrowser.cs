/*
 * Extracts a sale or rental listing from a loaded page into a HouseData object, which this class
 * also is. Each browser entry point wraps the browser in a UTF-8 CollectContext and hands it to
 * the static GetData. That method picks GetData_Sell or GetData_Rent from the page URL, then
 * promotes the last ordinary picture to a floor plan when none was found. Both parsers read the
 * same page regions: title, total price, the intro-box blocks and location breadcrumbs. Only when
 * the context reports a browser do they also read pictures, video and extra text. Most fields are
 * written only when their element or marker is found, so anything missing from the page keeps its
 * previous value.
 */
using System;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Drawing;
using Openlab.Utils.Html;
using HtmlElement = Openlab.Utils.Html.HtmlElement;
using HouseClient;

namespace HouseClient.WebInfoExtracter.Website
{
    /// <summary>
    /// 乐有家爬虫
    /// </summary>
    public class LeyoujiaSpiderForBrowser : HouseData
    {
        /// <summary>
        /// Entry point for the IDddWebBrowser host; like the WebBrowser overload below, it reads
        /// the page as UTF-8 and fills this same object through the static GetData.
        /// </summary>
        public override void GetData(IDddWebBrowser browser)
        {
            CollectContext pageCollectContext = new CollectContext(browser, Encoding.UTF8);

            LeyoujiaSpiderForBrowser.GetData(pageCollectContext, this);
        }

        /// <summary>
        /// Sale and rent requests share one path, because the static GetData decides the listing
        /// type from the URL rather than from which method was called.
        /// </summary>
        public override void GetSellData(WebBrowser browser)
        {
            this.GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            this.GetData(browser);
        }

        /// <summary>
        /// Same as the IDddWebBrowser overload but for a WinForms WebBrowser; GetSellData and
        /// GetRentData both route here.
        /// </summary>
        public void GetData(WebBrowser browser)
        {
            CollectContext pageCollectContext = new CollectContext(browser, Encoding.UTF8);

            LeyoujiaSpiderForBrowser.GetData(pageCollectContext, this);
        }

        /// <summary>
        /// Dispatches on the URL: any URL containing "esf" is treated as a sale page and everything
        /// else as a rental, and DataType is set before the matching parser runs.
        /// </summary>
        public static void GetData(CollectContext context, HouseData data)
        {
            if (FFHelper.ContainsString(context.PageUrl, "esf"))
            {
                data.DataType = HouseDataType.Sell;

                GetData_Sell(context, data);
            }
            else
            {
                data.DataType = HouseDataType.Rent;

                GetData_Rent(context, data);
            }

            // Fallback for pages whose floor plan was not recognised: with no floor-plan image and
            // more than two pictures, the last picture is moved across and retagged. For example,
            // with five pictures and no floor plan, Images[4] becomes the only floor-plan image
            // and four pictures remain; with two or fewer pictures nothing changes.
            if (data.HouseTypeImages.Count == 0)
            {
                if (data.Images.Count > 2)
                {
                    HouseImage img = data.Images[data.Images.Count - 1];

                    data.Images.RemoveAt(data.Images.Count - 1);
                    img.ImageType = HouseImageEnum.HouseType;

                    data.HouseTypeImages.Add(img);
                }
            }
        }

        /// <summary>
        /// Sale-page parser; fills the title, total price, layout, area, orientation, floor, age,
        /// estate and district names, description and fitment, then the media only when running in
        /// a browser.
        /// </summary>
        public static void GetData_Sell(CollectContext context, HouseData data)
        {
            HtmlElement he = null;

            #region <h1>标题
            // The first h1 on the page is taken as the listing title, trimmed.
            if (HouseClient.OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref he))
            {
                data.Title = he.Text.Trim();
            }
            #endregion

            #region <span>――房屋信息
            HtmlElement divElement = null;

            HtmlElement priceSpan = null;
            // The total price sits in an em element located by the value "total"; its raw text
            // goes to TryParsePrice, which writes into data.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "em", "total", ref priceSpan))
            {
                PerDataExtracter.TryParsePrice(priceSpan.Text, ref data);
            }


            // Each span in the intro-box2 block carries one fact, classified by the first keyword
            // that matches: a room count (室), then area in ㎡, 平方米 or 平米, then orientation. Order
            // matters, since a span holding both 室 and an area mark is read only as a layout.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "intro-box2 clearfix", ref divElement))
            {
                foreach (HtmlElement span in divElement.GetElementsByTagName("span"))
                {
                    string title = FFHelper.ClearHTML(span.Text);

                    if (FFHelper.ContainsString(title, "室"))
                    {
                        PerDataExtracter.TryParseHouseType1(title, ref data);
                    }
                    else if (FFHelper.ContainsString(title, "㎡"))
                    {
                        string houseArea = string.Empty;
                        // The text before ㎡ is cut out and prefixed with "a" before the last
                        // decimal number is taken, so a span reading "89.5㎡" passes "a89.5" to
                        // SubLastFloatFromString.
                        if (FFHelper.TrySubString1(title, "", "㎡", out houseArea))
                        {
                            houseArea = "a" + houseArea;

                            data.BuildArea = FFHelper.SubLastFloatFromString(houseArea);
                        }
                    }
                    else if (FFHelper.ContainsString(title, "平方米"))
                    {
                        string houseArea = string.Empty;
                        // Same extraction for areas written as 平方米, cutting at 平 so the unit
                        // characters are dropped before the number is read.
                        if (FFHelper.TrySubString1(title, "", "平", out houseArea))
                        {
                            houseArea = "a" + houseArea;

                            data.BuildArea = FFHelper.SubLastFloatFromString(houseArea);
                        }
                    }
                    else if (FFHelper.ContainsString(title, "平米"))
                    {
                        string houseArea = string.Empty;
                        if (FFHelper.TrySubString1(title, "", "平", out houseArea))
                        {
                            houseArea = "a" + houseArea;

                            data.BuildArea = FFHelper.SubLastFloatFromString(houseArea);
                        }
                    }
                    else if (FFHelper.ContainsString(title, "朝向", "东", "南", "西", "北"))
                    {
                        data.HouseOri = FFHelper.ClearStrings(title, "朝", "向");
                    }
                }
            }

            // The intro-box6 block holds floor and building-age spans; a span containing 层 is
            // treated as floor data before any 年 check, so it never reaches the age branch.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "intro-box6 clearfix", ref divElement))
            {
                foreach (HtmlElement span in divElement.GetElementsByTagName("span"))
                {
                    string text = FFHelper.ClearHTML(span.Text);
                    if (FFHelper.ContainsString(text, "层"))
                    {
                        // The full-width bar separator is turned into "/" before floor parsing, so
                        // "中层｜共30层" is passed on as "中层/共30层".
                        text = text.Replace("｜", "/");

                        PerDataExtracter.TryParseHouseFloor(text, ref data);
                    }
                    else if (FFHelper.ContainsString(text, "年"))
                    {
                        // Building age is read with SubLastIntFromString using 年 as the marker.
                        data.HouseAge = FFHelper.SubLastIntFromString(text, "年");
                    }
                }
            }

            // The intro-box3 block is read as raw HTML with start and end markers rather than by
            // elements: the estate name follows 小区名称 up to the next </span>.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "intro-box3 clearfix", ref divElement))
            {
                string name = string.Empty;
                if (FFHelper.TrySubString1(divElement.HTML, "小区名称","</span>", out name))
                {
                    name = FFHelper.ClearHTML(name);

                    data.AreaName = name;
                }
                // The district text after 所在区域 is taken from after its first ">", cleaned of tags,
                // "&raquo" and the 二手房/租房 link words, then split on '-'. With "A-B" the first part
                // becomes Wymc and the second CommName; a single part leaves CommName untouched,
                // and empty parts are dropped.
                if (FFHelper.TrySubString1(divElement.HTML, "所在区域", "</span>", out name))
                {
                    if (FFHelper.TrySubString1(name, ">", "", out name))
                    {
                        name = FFHelper.ClearHtmlAndStrings(name, "&raquo","二手房","租房");
                        string[] links = name.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        if (links.Length > 0)
                        {
                            data.Wymc = links[0];
                        }

                        if (links.Length > 1)
                        {
                            data.CommName = links[1];
                        }
                    }
                }

                
                string title = string.Empty;
                // The description runs from the 房屋特色: label to the next </div>, and fitment from
                // 装修情况 to the next "|"; both are stripped of HTML.
                if (FFHelper.TrySubString1(divElement.HTML, "房屋特色:</span>", "</div>", out title))
                {
                    data.Content = FFHelper.ClearHTML(title);
                }
                if (FFHelper.TrySubString1(divElement.HTML, "装修情况", "|", out title))
                {
                    data.FitmentType = FFHelper.ClearHTML(title);
                }
            }
            #endregion

            // Media is read only when the context comes from a live browser, so a non-browser
            // context yields the text fields alone.
            if (context.IsBrowser)
            {
                #region 图片，取电脑端的图片比较好
                HtmlElement sltDiscElement = null;
                // Two gallery layouts are handled: a div with id slt_disc is preferred; otherwise
                // every div whose class contains slide-wrap is checked by its data-title.
                if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "slt_disc", ref sltDiscElement))
                {
                    foreach (HtmlElement childImageElement in sltDiscElement.GetElementsByTagName("img"))
                    {
                        //五诺、七诺这些其实是发布方另加的图片，所以不需要下载

                        if (FFHelper.ContainsString(childImageElement.HTML, "bz.png", "bgpc", "五诺", "七诺"))
                        {
                            continue;
                        }

                        // Images default to ordinary pictures; any image whose markup mentions 户型
                        // is filed as a floor plan instead.
                        HouseImageEnum imageType = HouseImageEnum.HousePicture;

                        //室内图｜结构图｜房屋地址｜房屋证件照片｜效果图｜开发商图片

                        if (FFHelper.ContainsString(childImageElement.HTML, "户型"))
                        {
                            imageType = HouseImageEnum.HouseType;
                        }
                        else if (FFHelper.EqualsString(childImageElement.HTML, "房源图片"))
                        {
                            imageType = HouseImageEnum.HousePicture;
                        }

                        HouseImage houseImage = new HouseImage();

                        // The data-original attribute is preferred, and src is used only when
                        // data-original is missing or empty.
                        houseImage.Image = childImageElement.GetAttributeString("data-original", "");
                        houseImage.ImageType = imageType;

                        if (string.IsNullOrEmpty(houseImage.Image))
                        {
                            houseImage.Image = childImageElement.GetAttributeString("src", "");
                        }

                        // Any query string is cut off at the "?" so the stored URL is the image
                        // path alone.
                        if (FFHelper.ContainsString(houseImage.Image, "?"))
                        {
                            FFHelper.TrySubString1(houseImage.Image, "","?", out houseImage.Image);
                        }

                        // Only the two known types are stored: floor plans go to HouseTypeImages
                        // and pictures to Images, which the fallback in GetData inspects
                        // afterwards.
                        if (imageType == HouseImageEnum.HouseType)
                        {
                            data.HouseTypeImages.Add(houseImage);
                        }
                        else if (imageType == HouseImageEnum.HousePicture)
                        {
                            data.Images.Add(houseImage);
                        }
                    }
                }
                else
                {
                    // A slide-wrap div counts only if its data-title is exactly 户型图 (floor plans)
                    // or 房源图片 (pictures); for any other title divImageElement stays null and that
                    // div is skipped.
                    foreach (HtmlElement ele in context.HtmlDocument.GetElementsByTagName("div"))
                    {
                        if (FFHelper.ContainsString(ele.CssClass, "slide-wrap"))
                        {

                            HouseImageEnum imageType = HouseImageEnum.HousePicture;
                            HtmlElement divImageElement = null;
                            if (FFHelper.EqualsString(ele.GetAttributeString("data-title", ""), "户型图"))
                            {
                                imageType = HouseImageEnum.HouseType;
                                divImageElement = ele;
                            }
                            else if (FFHelper.EqualsString(ele.GetAttributeString("data-title", ""), "房源图片"))
                            {
                                imageType = HouseImageEnum.HousePicture;
                                divImageElement = ele;
                            }

                            if (divImageElement != null)
                            {
                                foreach (HtmlElement childImageElement in divImageElement.GetElementsByTagName("img"))
                                {
                                    HouseImage houseImage = new HouseImage();

                                    houseImage.Image = childImageElement.GetAttributeString("data-original", "");
                                    houseImage.ImageType = imageType;

                                    if (string.IsNullOrEmpty(houseImage.Image))
                                    {
                                        houseImage.Image = childImageElement.GetAttributeString("src", "");
                                    }

                                    // In this layout the skip test runs on the resolved image URL
                                    // rather than on the element markup, and its list omits 七诺.
                                    if (FFHelper.ContainsString(houseImage.Image, "bz.png","bgpc","五诺"))
                                    {
                                        continue;
                                    }

                                    if (FFHelper.ContainsString(houseImage.Image, "?"))
                                    {
                                        FFHelper.TrySubString1(houseImage.Image, "", "?", out houseImage.Image);
                                    }

                                    if (houseImage.ImageType == HouseImageEnum.HouseType)
                                    {
                                        data.HouseTypeImages.Add(houseImage);
                                    }
                                    else if (houseImage.ImageType == HouseImageEnum.HousePicture)
                                    {
                                        data.Images.Add(houseImage);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                
                //视频

                HtmlElement videoElement = null;
                // The video address is the value attribute of the input with id videoUrl; without
                // that input, VideoUrl keeps its previous value.
                if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "input", "videoUrl", ref videoElement))
                {
                    data.VideoUrl = videoElement.GetAttributeString("value", "");
                }
            }
        }
        
        /// <summary>
        /// 租房数据
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetData_Rent(CollectContext context, HouseData data)
        {
            HtmlElement he = null;

            #region <h1>标题
            if (HouseClient.OpenlabHtmlHelper.TryGetTopHtmlElement(context.HtmlDocument, "h1", ref he))
            {
                data.Title = he.Text.Trim();
            }
            #endregion

            #region <div class="atc-con">――房屋信息
            HtmlElement divElement = null;

            HtmlElement priceSpan = null;
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "em", "total", ref priceSpan))
            {
                PerDataExtracter.TryParsePrice(priceSpan.Text, ref data);
            }

            // Rental spans use the same first-match order as sales, with two changes: spans
            // mentioning 装修情况 are skipped outright, and any later span containing 装 is kept whole
            // as the fitment text. Areas here are read as integers with SubLastIntFromString
            // rather than as decimals.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "intro-box2 clearfix", ref divElement))
            {
                foreach (HtmlElement span in divElement.GetElementsByTagName("span"))
                {
                    string title = FFHelper.ClearHTML(span.Text);
                    if (FFHelper.ContainsString(title, "装修情况"))
                    {
                        continue;
                    }
                    else if (FFHelper.ContainsString(title, "室"))
                    {
                        PerDataExtracter.TryParseHouseType1(title, ref data);
                    }
                    else if (FFHelper.ContainsString(title, "㎡"))
                    {
                        data.BuildArea = FFHelper.SubLastIntFromString(title, "㎡");
                    }
                    else if (FFHelper.ContainsString(title, "平方米"))
                    {
                        data.BuildArea = FFHelper.SubLastIntFromString(title, "平");
                    }
                    else if (FFHelper.ContainsString(title, "平米"))
                    {
                        data.BuildArea = FFHelper.SubLastIntFromString(title, "平");
                    }
                    else if (FFHelper.ContainsString(title, "装"))
                    {
                        data.FitmentType = FFHelper.ClearHTML(title);
                    }
                }
            }

            // For rentals only floor data is read from intro-box6; building age comes from the
            // fy-intro block instead.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "intro-box6 clearfix", ref divElement))
            {
                foreach (HtmlElement span in divElement.GetElementsByTagName("span"))
                {
                    string text = FFHelper.ClearHTML(span.Text);
                    if (FFHelper.ContainsString(text, "层"))
                    {
                        text = text.Replace("｜", "/");

                        PerDataExtracter.TryParseHouseFloor(text, ref data);
                    }
                }
            }

            // Estate and district names are parsed exactly as on sale pages, including the '-'
            // split into Wymc and CommName.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "intro-box3 clearfix", ref divElement))
            {
                string name = string.Empty;
                if (FFHelper.TrySubString1(divElement.HTML, "小区名称","</span>", out name))
                {
                    name = FFHelper.ClearHTML(name);

                    data.AreaName = name;
                }
                if (FFHelper.TrySubString1(divElement.HTML, "所在区域", "</span>", out name))
                {
                    if (FFHelper.TrySubString1(name, ">", "", out name))
                    {
                        name = FFHelper.ClearHtmlAndStrings(name, "&raquo","二手房","租房");
                        string[] links = name.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        if (links.Length > 0)
                        {
                            data.Wymc = links[0];
                        }

                        if (links.Length > 1)
                        {
                            data.CommName = links[1];
                        }
                    }
                }
            }

            // The fy-intro block supplies the building year and the orientation. The year is the
            // text between 建筑年代 and 年, converted by ParseHouseYear. The orientation is the text
            // after 房屋朝向 up to </span>, with 朝 removed.
            if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "div", "fy-intro", ref divElement))
            {
                string yeartemp = string.Empty;
                if (FFHelper.TrySubString1(divElement.HTML, "建筑年代", "年", out yeartemp))
                {
                    data.HouseAge = PerDataExtracter.ParseHouseYear(yeartemp);
                }

                string houseOri = string.Empty;
                if (FFHelper.TrySubString1(divElement.HTML, "房屋朝向", 5, "</span>", out houseOri))
                {
                    data.HouseOri = FFHelper.ClearHtmlAndStrings(houseOri, "朝");
                }
            }
            #endregion

            if (context.IsBrowser)
            {
                // The amenity tags are cleared first, so filling the same object again replaces
                // the list instead of appending to it; the clear happens even when the tag list is
                // absent from the page.
                data.RentData.HouseHave.Clear();

                //获取标签数据

                if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "ul", "fy-intro-icons clearfix", ref divElement))
                {
                    // Each li text in the fy-intro-icons list is stored unchanged as one amenity
                    // tag.
                    foreach (HtmlElement liElement in divElement.GetElementsByTagName("li"))
                    {
                        data.RentData.HouseHave.Add(liElement.Text);
                    }
                }

                // The description is the whole text of the first div whose class is exactly "cont"
                // and which contains 房源亮点; the loop stops at that first match.
                foreach (HtmlElement ele in context.HtmlDocument.GetElementsByTagName("div"))
                {
                    if (FFHelper.EqualsString(ele.CssClass, "cont") && FFHelper.ContainsString(ele.Text, "房源亮点"))
                    {
                        data.Content = ele.Text;
                        break;
                    }
                }

                foreach (HtmlElement ele in context.HtmlDocument.GetElementsByTagName("div"))
                {
                    //got this house content

                    if (FFHelper.EqualsString(ele.CssClass, "cont") && FFHelper.ContainsString(ele.Text, "房源亮点"))
                    {
                        data.Content = ele.Text;
                        break;
                    }
                }

                #region 图片，取电脑端的图片比较好
                HtmlElement sltDiscElement = null;
                // The gallery is read the same way as on sale pages: from slt_disc first, and from
                // slide-wrap divs with a matching data-title otherwise.
                if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "div", "slt_disc", ref sltDiscElement))
                {
                    foreach (HtmlElement childImageElement in sltDiscElement.GetElementsByTagName("img"))
                    {
                        //五诺、七诺这些其实是发布方另加的图片，所以不需要下载

                        if (FFHelper.ContainsString(childImageElement.HTML, "bz.png", "bgpc", "五诺", "七诺"))
                        {
                            continue;
                        }

                        HouseImageEnum imageType = HouseImageEnum.HousePicture;

                        //室内图｜结构图｜房屋地址｜房屋证件照片｜效果图｜开发商图片

                        if (FFHelper.ContainsString(childImageElement.HTML, "户型"))
                        {
                            imageType = HouseImageEnum.HouseType;
                        }
                        else if (FFHelper.EqualsString(childImageElement.HTML, "房源图片"))
                        {
                            imageType = HouseImageEnum.HousePicture;
                        }

                        HouseImage houseImage = new HouseImage();

                        houseImage.Image = childImageElement.GetAttributeString("data-original", "");
                        houseImage.ImageType = imageType;

                        if (string.IsNullOrEmpty(houseImage.Image))
                        {
                            houseImage.Image = childImageElement.GetAttributeString("src", "");
                        }

                        if (FFHelper.ContainsString(houseImage.Image, "?"))
                        {
                            FFHelper.TrySubString1(houseImage.Image, "","?", out houseImage.Image);
                        }

                        if (imageType == HouseImageEnum.HouseType)
                        {
                            data.HouseTypeImages.Add(houseImage);
                        }
                        else if (imageType == HouseImageEnum.HousePicture)
                        {
                            data.Images.Add(houseImage);
                        }
                    }
                }
                else
                {
                    foreach (HtmlElement ele in context.HtmlDocument.GetElementsByTagName("div"))
                    {
                        if (FFHelper.ContainsString(ele.CssClass, "slide-wrap"))
                        {

                            HouseImageEnum imageType = HouseImageEnum.HousePicture;
                            HtmlElement divImageElement = null;
                            if (FFHelper.EqualsString(ele.GetAttributeString("data-title", ""), "户型图"))
                            {
                                imageType = HouseImageEnum.HouseType;
                                divImageElement = ele;
                            }
                            else if (FFHelper.EqualsString(ele.GetAttributeString("data-title", ""), "房源图片"))
                            {
                                imageType = HouseImageEnum.HousePicture;
                                divImageElement = ele;
                            }

                            if (divImageElement != null)
                            {
                                foreach (HtmlElement childImageElement in divImageElement.GetElementsByTagName("img"))
                                {
                                    HouseImage houseImage = new HouseImage();

                                    houseImage.Image = childImageElement.GetAttributeString("data-original", "");
                                    houseImage.ImageType = imageType;

                                    if (string.IsNullOrEmpty(houseImage.Image))
                                    {
                                        houseImage.Image = childImageElement.GetAttributeString("src", "");
                                    }

                                    if (FFHelper.ContainsString(houseImage.Image, "bz.png","bgpc","五诺"))
                                    {
                                        continue;
                                    }

                                    if (FFHelper.ContainsString(houseImage.Image, "?"))
                                    {
                                        FFHelper.TrySubString1(houseImage.Image, "", "?", out houseImage.Image);
                                    }

                                    if (houseImage.ImageType == HouseImageEnum.HouseType)
                                    {
                                        data.HouseTypeImages.Add(houseImage);
                                    }
                                    else if (houseImage.ImageType == HouseImageEnum.HousePicture)
                                    {
                                        data.Images.Add(houseImage);
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion

                //视频

                HtmlElement videoElement = null;
                // The video address is read the same way as on sale pages.
                if (HouseClient.OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "input", "videoUrl", ref videoElement))
                {
                    data.VideoUrl = videoElement.GetAttributeString("value", "");
                }
            }
        }
    }
}
