/*
 * Fills a HouseData record from the detail page of a rental listing held in a CollectContext, and
 * marks it as a rental. Most fields come from text slices of the raw HTML, or of one info block
 * cut from it. Each slice goes to an FFHelper or PerDataExtracter routine that writes into the
 * same data by reference. A field is set only when its slice is found, so values already in data
 * survive a missing section. Tags, description and pictures are read only when context.IsBrowser
 * is true, through the parsed context.HtmlDocument rather than the raw string.
 */
using System.Collections.Generic;
using System.Linq;
namespace HouseClient.Collect.Website
{
    using HouseClient.WebInfoExtracter;
    using Openlab.Utils.Html;

    public class TC58Browser_House_Rent_Gongyu_Template2
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // Set before any parsing, so the record is typed as a rental even if every later
            // lookup fails.
            data.DataType = HouseDataType.Rent;

            string info = string.Empty;
            // The later lookups for area, layout, floor, address and orientation search only this
            // slice, not the whole page.
            if (!FFHelper.TrySubString1(context.Html, "\"house-info-list\"", "</ul>", out info))
            {

            }
            string floor = string.Empty;
            //标题
            string title = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "<h2>", "</h2>", out title))
            {
                data.Title = title;
            }
            //售价
            string sellPrice = string.Empty;
            if (FFHelper.TrySubString5(context.Html, "\"price\"", out sellPrice))
            {
                // The price snippet is reduced to an integer by FFHelper before it is stored.
                data.Price = FFHelper.SubLastIntFromString(sellPrice);
            }

            //付款方式
            if (FFHelper.TrySubString5(context.Html, "\"deposit\"", out sellPrice))
            {
                // sellPrice is reused for the deposit text; the price has already been stored by
                // this point.
                data.RentData.Payment = HousePayment.Parse(sellPrice);
            }

            string houseArea = string.Empty;
            // Area is read from info, not from the whole page, and the parser writes into data by
            // reference.
            if (FFHelper.TrySubString1(info, "面积", "m", out houseArea))
            {
                PerDataExtracter.TryParseBuildArea(houseArea, ref data);
            }
            //户型
            string houseType = string.Empty;
            // The room-layout text lands in the floor variable and goes straight to
            // TryParseHouseType1.
            if (FFHelper.TrySubString1(info, "厅室", "</span>", out floor))
            {
                PerDataExtracter.TryParseHouseType1(floor, ref data);
            }
            //楼层 25/;11;;;3
            string floortStr = string.Empty;
            if (FFHelper.TrySubString1(info, "楼层", "</span>", out floortStr))
            {
                PerDataExtracter.TryParseHouseFloor(floortStr, ref data);
            }
            //地址
            string address = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "\"crumbar\"", "</div>", out address))
            {
                // The literal "公寓" is cleared from the breadcrumb block before it is split.
                address = FFHelper.ClearStrings(address, "公寓");
                List<string> values = FFHelper.SplitByHtmlElement(address, "a");
                // Entries are taken by position: index 1 goes to Wymc and index 2 goes to
                // CommName. A crumb list with one entry sets neither field, and a list with two
                // entries sets only Wymc.
                if (values.Count > 1)
                {
                    data.Wymc = values[1];
                }
                if (values.Count > 2)
                {
                    data.CommName = values[2];
                }
            }

            // address is reused for the head-title text, which becomes AreaName.
            if (FFHelper.TrySubString5(context.Html, "\"head-title\"", out address))
            {
                data.AreaName = address;
            }

            if (FFHelper.TrySubString1(info, "地址", "</span>", out address))
            {
                // ClearHTML is applied to this slice before storing, unlike the Wymc and AreaName
                // values above.
                data.Address = FFHelper.ClearHTML(address);
            }

            // The reads below use the parsed context.HtmlDocument and run only in browser mode;
            // otherwise these fields keep whatever they held.
            if (context.IsBrowser)
            {
                //from house
                string forward = string.Empty;
                // Orientation is the text between "朝" and "[" inside info.
                if (FFHelper.TrySubString1(info, "朝", "[", out forward))
                {
                    data.HouseOri = FFHelper.ClearHTML(forward);
                }

                //委托
                HtmlElement div = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "ul", "tags-list", ref div))
                {
                    List<HtmlElement> spans = div.GetElementsByTagName("li");
                    foreach (HtmlElement span in spans)
                    {
                        // When Traffic starts null or empty, tags a, b and c build ",a,b,c".
                        data.Traffic += "," + span.Text;
                    }

                    // Substring(1) drops the leading comma, so ",a,b,c" becomes "a,b,c".
                    if (!string.IsNullOrEmpty(data.Traffic) && data.Traffic.Length > 0)
                    {
                        data.Traffic = data.Traffic.Substring(1);
                    }
                }

                //描述
                HtmlElement area = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ContainsClassName, "p", "desc", ref area))
                {
                    // The element's HTML, not its text, is stored, so the description keeps its
                    // markup.
                    data.Content = area.HTML;
                }

                //图片
                HtmlElement images = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ContainsClassName, "ul", "pic-list", ref images))
                {
                    List<HtmlElement> spans = images.GetElementsByTagName("img");
                    foreach (HtmlElement span in spans)
                    {
                        HouseImage houseImage = new HouseImage();
                        // The URL comes from the lazy_src attribute, with an empty default when
                        // that attribute is absent.
                        houseImage.Image = FFHelper.ClearHTML(span.GetAttributeString("lazy_src", ""));
                        if (FFHelper.ContainsString(houseImage.Image, "http:"))
                        {
                        }
                        else
                        {
                            houseImage.Image = "http:" + houseImage.Image;
                        }
                        // Each image is added as soon as it is built, in page order.
                        data.AddPictureByHouseImage(houseImage);
                    }
                }
            }
        }
    }
}
