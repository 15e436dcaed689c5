/*
 * Fills a HouseData record from an office listing's edit page. It decides sale or rent from the
 * rent_type block, reads the area name from a raw-HTML label and area, price, title and
 * description from named form fields, forces the office subtype, then appends images from three
 * JSON arrays embedded as script variables.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_EditHouse_TemplateOffice
    {
        /// <summary>
        /// data is changed in place; fields whose elements are missing keep their previous values,
        /// and images are appended to the existing lists.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            HtmlElement element = null;
            // If the rent_type div text contains 出售 the listing is a sale; any other text means
            // rental, and when the div is absent DataType is left as it was.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "rent_type", ref element))
            {
                //FFHelper.ContainsString():判断字符串中是否含有指定字符

                if (FFHelper.ContainsString(element.Text, "出售"))
                {
                    data.DataType = HouseDataType.二手房;
                }
                else
                {
                    data.DataType = HouseDataType.租房;
                }
            }
            string equip = string.Empty;
            //FFHelper.ClearHTML:清除HTML标签
            if (FFHelper.TrySubString1(context.Html, "安居客写字楼：", 3, "</span>", out equip))
            {
                data.AreaName = FFHelper.ClearHTML(equip);
            }
            element = null;
            string buildArea = string.Empty;
            // The area and price values are passed raw to the shared parsers, which write the
            // parsed numbers into data.
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "roomarea", out element))
            {
                //GetAttributeString:获取HTMLElement的某个属性
                buildArea = element.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(buildArea, ref data);
            }
            element = null;
            string price = string.Empty;
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentPrice", out element))
            {
                price = element.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParsePrice(price, ref data);
            }
            element = null;
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out element))
            {
                data.Title = element.GetAttributeString("value", "").Trim();
            }

            element = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "textarea", "kdedit", ref element))
            {
                data.Content = element.Text.Trim();
            }
            // The subtype is set to office unconditionally, whatever the page shows.
            data.SubType = HouseDataSubType.XieZiLou;
            var barcode = string.Empty;
            // Each script variable holds a JSON array whose entries are read as tables with a src
            // key; the three arrays feed indoor, floor-plan and community images, and a failed cut
            // or a non-array decode skips that group.
            if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out barcode))
            {
                ArrayList arrayList = JSON.JsonDecode(barcode) as ArrayList;
                if (arrayList != null)
                {
                    foreach (object obj in arrayList)
                    {
                        object modelObj = obj;
                        var image = modelObj as Hashtable;
                        string ss = image["src"].ToString();
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = ss;
                        houseImage.ImageType = HouseImageEnum.室内图;
                        data.Images.Add(houseImage);
                    }
                }
            }
            if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out barcode))
            {
                ArrayList arrayList = JSON.JsonDecode(barcode) as ArrayList;
                if (arrayList != null)
                {
                    foreach (object obj in arrayList)
                    {
                        object modelObj = obj;
                        var image = modelObj as Hashtable;
                        string ss = image["src"].ToString();
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = ss;
                        houseImage.ImageType = HouseImageEnum.户型图;
                        data.HouseTypeImages.Add(houseImage);
                    }
                }
            }
            if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out barcode))
            {
                ArrayList arrayList = JSON.JsonDecode(barcode) as ArrayList;
                if (arrayList != null)
                {
                    foreach (object obj in arrayList)
                    {
                        object modelObj = obj;
                        var image = modelObj as Hashtable;
                        string ss = image["src"].ToString();
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = ss;
                        houseImage.ImageType = HouseImageEnum.小区图;
                        data.AreaImages.Add(houseImage);
                    }
                }
            }
        }
    }
}
