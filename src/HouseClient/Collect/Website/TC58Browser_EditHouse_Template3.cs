/*
 * Fills a HouseData record from a listing's edit form held in the CollectContext. It reads input
 * values, selected options, checked labels and JavaScript image arrays rather than display text.
 * GetDetailResult takes form elements from the parsed context.HtmlDocument, and the shop name and
 * the three image arrays from the raw context.Html string. Results go into data, its ShopData and
 * its three image lists. Most fields are written only when their element is found; the floor is
 * always parsed and the service list is always cleared first.
 */
using System;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Collections;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_EditHouse_Template3
    {
        /// <summary>
        /// Expects context.HtmlDocument and context.Html to describe the same page, since some
        /// values come from each. Only fields whose source is found are overwritten, so existing
        /// values in data survive a missing element.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            HtmlElement fieldTypeMod = null;
            // Any text in the fieldTypeMod div that contains 出售 marks the record as 二手房, and any
            // other text marks it as 发布租房. If the div is absent, DataType keeps its current value.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,TryGetHEByTagEnum.ById, "div", "fieldTypeMod", ref fieldTypeMod))
            {
                if (FFHelper.ContainsString(fieldTypeMod.Text, "出售"))
                {
                    data.DataType = HouseDataType.二手房;
                }
                else
                {
                    data.DataType = HouseDataType.发布租房;
                }
            }
            
            //商铺
            HtmlElement editStatusDiv = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById,"div", "current_status", ref editStatusDiv))
            {
                // A data-state of exactly 1 maps to 经营中. Any other value maps to 空置中, and so does
                // a missing attribute, which is read as the empty string.
                string editstatus = editStatusDiv.GetAttributeString("data-state", "");
                if (FFHelper.EqualsString(editstatus, "1"))
                {
                    data.ShopData.State = "经营中";
                }
                else
                {
                    data.ShopData.State = "空置中";
                }
            }
            HtmlElement sel = null;
            // The industry is the text of the first option whose selected attribute reads exactly
            // selected. Later options are not examined, and if none is selected ShopIndustry keeps
            // its previous value.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "industrytype", out sel))
            {
                foreach (HtmlElement item in sel.GetElementsByTagName("option"))
                {
                    HtmlElement ele = item;
                    if (FFHelper.EqualsString(ele.GetAttributeString("selected",""),"selected"))
                    {
                        data.ShopData.ShopIndustry = ele.Text;
                        break;
                    }
                }
            }
            HtmlElement sel2 = null;
            // Uses the same first-selected-option rule as the industrytype select, but for the
            // industry select, and writes ShopIndustry1.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "industry", out sel2))
            {
                foreach (HtmlElement item in sel2.GetElementsByTagName("option"))
                {
                    HtmlElement ele = item;
                    if (FFHelper.EqualsString(ele.GetAttributeString("selected", ""), "selected"))
                    {
                        data.ShopData.ShopIndustry1 = ele.Text;
                        break;
                    }
                }
            }
            //楼层
            string floor = string.Empty;
            // Builds one floor string from the startFloor, endFloor and totalFloor inputs, in that
            // order, reusing the startFloor variable for all three lookups. The slash is added
            // only when the startFloor input exists.
            HtmlElement startFloor = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "startFloor", out startFloor))
            {
                floor = startFloor.GetAttributeString("value", "").Trim() + "/";
            }
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "endFloor", out startFloor))
            {
                floor += startFloor.GetAttributeString("value", "").Trim();
            }
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "totalFloor", out startFloor))
            {
                floor += startFloor.GetAttributeString("value", "").Trim();
            }

            // This call runs even when none of the three inputs exist; floor is then the empty
            // string.
            PerDataExtracter.TryParseHouseFloor(floor, ref data);

            //面积
            HtmlElement roomarea = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "roomarea", out roomarea))
            {
                string area = roomarea.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(area, ref data);
            }
            //门面宽度、层高、进深
            HtmlElement faceWidth = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "faceWidth", out faceWidth))
            {
                string area = faceWidth.GetAttributeString("value", "").Trim();
                // float.TryParse writes 0 into Width when the value is blank or not a number, so a
                // present but empty input overwrites an earlier width. Height and Deep below
                // behave the same way.
                float.TryParse(area, out data.ShopData.Width);
            }
            HtmlElement floorHigh = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floorHigh", out floorHigh))
            {
                string area = floorHigh.GetAttributeString("value", "").Trim();
                float.TryParse(area, out data.ShopData.Height);
            }
            HtmlElement spatialDepth = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "spatialDepth", out spatialDepth))
            {
                string area = spatialDepth.GetAttributeString("value", "").Trim();
                float.TryParse(area, out data.ShopData.Deep);
            }
            //服务
            data.ShopData.BaseService.Clear();
            HtmlElement publishServiceDiv = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClass, "div", "publish-checkboxwrap width85", ref publishServiceDiv))
            {
                foreach (HtmlElement item in publishServiceDiv.GetElementsByTagName("label"))
                {
                    // A label counts as chosen when its raw HTML contains the quoted word
                    // "checked", as in checked="checked". Its trimmed text becomes the service
                    // name.
                    if (FFHelper.ContainsString(((HtmlNode)item).HTML,"\"checked\""))
                    {
                        data.ShopData.BaseService.Add(item.Text.Trim());
                    }
                }
            }
            //写字楼
            string strWymc = string.Empty;
            // The shop name is cut from the raw HTML after the 安居客商铺名称： label, up to the next <.
            // Markup is stripped before it is stored as AreaName.
            if (FFHelper.TrySubString1(context.Html,"安居客商铺名称：", 3, "<", out strWymc))
            {
                data.AreaName = FFHelper.ClearHTML(strWymc);
            }
            //价格
            HtmlElement price = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "salePrice_group_c", out price))
            {
                string priceString = price.GetAttributeString("value", "").Trim();
                // The trimmed value of the salePrice_group_c input goes to TryParsePrice, which
                // sets the price fields on data.
                PerDataExtracter.TryParsePrice(priceString, ref data);
            }
            //标题
            HtmlElement title = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out title))
            {
                data.Title = title.GetAttributeString("value", "").Trim();
            }
            //备注
            HtmlElement content = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "textarea", "kdedit", ref content))
            {
                data.Content = content.Text.Trim();
            }

            //图片
            string imageslist = string.Empty;
            if (FFHelper.TrySubString1(context.Html, "var roomImages = '","';", out imageslist))
            {
                // roomImages is a JSON array embedded in a single-quoted script string. If
                // JsonDecode does not yield an ArrayList, the block is skipped. Each element is
                // read as an object with a src key, and each src is appended to data.Images as a
                // 房源图片; existing images are kept.
                ArrayList pics = JSON.JsonDecode(imageslist) as ArrayList;
                if (pics != null)
                {
                    foreach (object item in pics)
                    {
                        object obj = (object)item;
                        Hashtable ht = obj as Hashtable;
                        string original = ht["src"].ToString();
                        HouseImage imgtemp = new HouseImage();
                        imgtemp.Image = original;
                        imgtemp.ImageType = HouseImageEnum.房源图片;
                        data.Images.Add(imgtemp);
                    }
                }
            }
            //户型图片
            if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out imageslist))
            {
                // imageslist is reused for the modelImages array. Its entries go to
                // HouseTypeImages as 户型图片, decoded the same way as roomImages.
                ArrayList pics = JSON.JsonDecode(imageslist) as ArrayList;
                if (pics != null)
                {
                    foreach (object item in pics)
                    {
                        object obj = (object)item;
                        Hashtable ht = obj as Hashtable;
                        string original = ht["src"].ToString();
                        HouseImage imgtemp = new HouseImage();
                        imgtemp.Image = original;
                        imgtemp.ImageType = HouseImageEnum.户型图片;
                        data.HouseTypeImages.Add(imgtemp);
                    }
                }
            }

            //外观照片
            if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out imageslist))
            {
                // outsideImages entries are appended to AreaImages as 区域图片, decoded the same way
                // as roomImages.
                ArrayList pics = JSON.JsonDecode(imageslist) as ArrayList;
                if (pics != null)
                {
                    foreach (object item in pics)
                    {
                        object obj = (object)item;
                        Hashtable ht = obj as Hashtable;
                        string original = ht["src"].ToString();
                        HouseImage imgtemp = new HouseImage();
                        imgtemp.Image = original;
                        imgtemp.ImageType = HouseImageEnum.区域图片;
                        data.AreaImages.Add(imgtemp);
                    }
                }
            }
        }
    }
}
