/*
 * Fills a HouseData from a factory/warehouse/parking/land edit form by reading control values from
 * the parsed HtmlDocument and the raw Html. GetDetailResult walks fixed sections: sub-type,
 * rent-or-sale, shared-or-whole rent, listing code, location and map point, area, floor,
 * facilities, price and price unit, rent term, title, description and images. A single
 * HtmlElement, hecol, is reused for option and checkbox scans across sections. The price section
 * depends on the area parsed earlier, because one price unit multiplies the parsed price by
 * BuildArea.
 */
using System;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System.Web;
using System.Collections;
using belteRo;
using HouseCommon;

namespace HouseClient.Collect.Website
{
    public class Threeweb_EditHouse_Template_hug_factory
    {
        public static void GetDetailResult(HouseClient.WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            // This variable is shared by every option loop below and holds only a loop item.
            HtmlElement hecol;

            #region 类型
            HtmlElement heType = null;
            // Only the first selected option of plantType is considered, and the loop always
            // breaks after it. A selected option naming none of 厂房, 仓库, 车位 or 土地 leaves SubType
            // unchanged.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
                "select", "plantType", ref heType))
            {
                TagCollection tags = heType.GetElementsByTagName("option");
                foreach (HtmlElement item in tags)
                {
                    hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        if (FFHelper.ContainsString(hecol.HTML, "厂房"))
                        {
                            data.SubType = HouseDataSubType.Building;
                        }
                        else if (FFHelper.ContainsString(hecol.HTML, "仓库"))
                        {
                            data.SubType = HouseDataSubType.ShopHouse;
                        }
                        else if (FFHelper.ContainsString(hecol.HTML, "车位"))
                        {
                            data.SubType = HouseDataSubType.CarPort;
                        }
                        else if (FFHelper.ContainsString(hecol.HTML, "土地"))
                        {
                            data.SubType = HouseDataSubType.Land;
                        }
                        break;
                    }
                }
            }
            #endregion

            #region 房屋出租和出售
            HtmlElement hefldiv;

            hefldiv = null;
            // The first span inside the field_type_box div decides the listing type: text
            // containing 出租 gives Rent, and any other text gives Sale. If the div or span is
            // missing, DataType is left as it was.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name,
                "div", "field_type_box", ref hefldiv))
            {
                HtmlElement hespan;
                hespan = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(hefldiv, "span", ref hespan))
                {
                    if (FFHelper.ContainsString(hespan.HTML, "出租"))
                    {
                        data.DataType = HouseDataType.Rent;
                    }
                    else
                    {
                        data.DataType = HouseDataType.Sale;
                    }

                }
            }
            #endregion

            #region 合租和整租
            HtmlElement hecurt;
            hecurt = null;
            // The lookup uses the class string exactly as written, including the double space. The
            // first matching label containing 整租 gives Floors, and any other checked label gives
            // Frp.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName,
                "label", "ui-radio  ui-radio-checked", ref hecurt))
            {
                if (FFHelper.ContainsString(hecurt.HTML, "整租"))
                {
                    data.RentData.RentType = RentType.Floors;
                }
                else
                {
                    data.RentData.RentType = RentType.Frp;
                }
            }
            #endregion

            #region 房源编号
            HtmlElement hebh;
            hebh = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
                "input", "bianHao", ref hebh))
            {
                data.HouseCode = (hebh.GetAttributeString("value", "")).Trim();
            }
            #endregion

            #region 位置
            HtmlElement hesel;
            hesel = null;
            // The selected option of the zone select gives Wymc and that of the block select gives
            // CommName.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
                "select", "zone", ref hesel))
            {
                TagCollection tags = hesel.GetElementsByTagName("option");
                foreach (HtmlElement item in tags)
                {
                    hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        string hoqu = hecol.Text;
                        data.Wymc = hoqu;
                        break;
                    }
                }
            }

            hesel = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
                "select", "block", ref hesel))
            {
                TagCollection tags = hesel.GetElementsByTagName("option");
                foreach (HtmlElement item in tags)
                {
                    hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        string hoqu = hecol.Text;
                        data.CommName = hoqu;
                        break;
                    }
                }

            }
            HtmlElement heinput;
            heinput = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "xiangXiDiZhi", out heinput))
            {
                data.Address = (heinput.GetAttributeString("value", "")).Trim();
            }

            //地理信息
            string x, y;
            x = string.Empty;
            y = string.Empty;
            HtmlElement hebuv;
            hebuv = null;
            // x takes the longitude input and y the latitude input. Either stays empty when its
            // input is missing.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name,
                "input", "position_marker_map_lng", ref hebuv))
            {
                x = (hebuv.GetAttributeString("value", "")).Trim();
            }

            hebuv = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name,
                "input", "position_marker_map_lat", ref hebuv))
            {
                y = (hebuv.GetAttributeString("value", "")).Trim();
            }

            //地理信息=纬度,经度 
            data.MapInfo = string.Format("{0},{1}", y, x);

            #endregion

            #region 面积
            // Area is taken from the first of mianJi, allArea or area found. It must be parsed
            // before the price-unit step, which reads BuildArea.
            HtmlElement hefj;
            hefj = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "mianJi", out hefj)

                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "allArea", out hefj)

                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                    "input", "area", out hefj))
            {
                string fjf = (hefj.GetAttributeString("value", "")).Trim();
                PerDataExtracter.TryParseBuildArea(fjf, ref data);
            }

            #endregion

            #region 楼层
            hesel = null;
            // The selected floorType text is stored in Jzjg, and the firstFloor input value is
            // stored as-is in JZWX.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
                "select", "floorType", ref hesel))
            {
                TagCollection tags = hesel.GetElementsByTagName("option");
                foreach (HtmlElement item in tags)
                {
                    hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        string hoqu = hecol.Text;
                        data.Jzjg = hoqu;
                        break;
                    }
                }
            }

            hefj = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
               "input", "firstFloor", ref hefj))
            {
                string fjf = (hefj.GetAttributeString("value", "")).Trim();
                data.JZWX = fjf;
            }

            #endregion

            #region 配置信息
            // Every input in the document is scanned, not just one container. Only checkboxes
            // whose markup has "fitment" and "checked" count. Their value code picks a fixed
            // label, for example value "6" adds 空调, and codes outside 1–8 add nothing.
            data.RentData.HouseHave.Clear();
            foreach (HtmlElement item in context.HtmlDocument.GetElementsByTagName("input"))
            {
                if (FFHelper.ContainsString(item.HTML, "checkbox")
                    && FFHelper.ContainsString(item.HTML, "\"fitment\""))
                {
                    if (FFHelper.ContainsString(item.HTML, "\"checked\""))
                    {
                        string value = (item.GetAttributeString("value", "")).Trim();
                        switch (value)
                        {
                            case "1":
                                data.RentData.HouseHave.Add("宽带");
                                break;
                            case "2":
                                data.RentData.HouseHave.Add("有线电视");
                                break;
                            case "3":
                                data.RentData.HouseHave.Add("水");
                                break;
                            case "4":
                                data.RentData.HouseHave.Add("电");
                                break;
                            case "5":
                                data.RentData.HouseHave.Add("电话");
                                break;
                            case "6":
                                data.RentData.HouseHave.Add("空调");
                                break;
                            case "7":
                                data.RentData.HouseHave.Add("暖气");
                                break;
                            case "8":
                                data.RentData.HouseHave.Add("煤气");
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            #endregion 

            #region 租金
            HtmlElement hejg;
            hejg = null;
            // The price text comes from the first of jiaGe, rentprice or salePrice found and is
            // parsed into data.Price.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "jiaGe", out hejg)

                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "rentprice", out hejg)

                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                    "input", "salePrice", out hejg))
            {
                string jiage = (hejg.GetAttributeString("value", "")).Trim();
                PerDataExtracter.TryParsePrice(jiage, ref data);
            }

            //单位
            hesel = null;
            // Only the first selected option of jiageDanwei is read. Unit "1" marks the listing as
            // residence and rescales the price by area and 30. For example, Price 2 and BuildArea
            // 100 become 2 × 100 × 30 = 6000. Unit "3" and any other value leave Price as parsed.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "select", "jiageDanwei", out hesel))
            {
                TagCollection tags = hesel.GetElementsByTagName("option");
                foreach (HtmlElement item in tags)
                {
                    hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        string danwei = (hecol.GetAttributeString("value", "")).Trim();
                        switch (danwei)
                        {
                            case "1":
                                data.IsResidence = true;
                                data.Price = data.Price * data.BuildArea * 30;
                                break;

                            case "3":
                                break;

                            default:
                                break;
                        }
                        break;
                    }
                }
            }
            hejg = null;
            // The rent-term value, from a checkname of rentTime or startRentLength, is stored in
            // data.School as raw text.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "input", "checkname", "rentTime", out hejg)

                || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                    "input", "checkname", "startRentLength", out hejg))
            {
                string jiage = (hejg.GetAttributeString("value", "")).Trim();
                data.School = jiage;
            }
            #endregion

            #region 标题
            HtmlElement hetitle;
            hetitle = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "title", out hetitle))
            {
                data.Title = (hetitle.GetAttributeString("value", "")).Trim();
            }
            #endregion

            #region 介绍

            HtmlElement hejies;
            hejies = null;
            // Unlike the other template, the description always keeps the editor's InnerHtml
            // markup, whatever DataType is.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name,
                "textarea", "kdedit", ref hejies))
            {
                data.Content = (hejies.InnerHtml).Trim();
            }
            #endregion

            #region 图片
            string imgJson = string.Empty;
            // The slice runs from "var roomImages " up to the first ";", so it still starts with
            // "=". ClearStrings removes the "=" characters so that JSON.JsonDecode receives the
            // array text.
            if (FFHelper.TrySubString1(context.Html, "var roomImages ", ";", out imgJson))
            {
                imgJson = FFHelper.ClearStrings(imgJson,
                    new string[] { "=" });
                ArrayList imgHashtables = JSON.JsonDecode(imgJson) as ArrayList;
                if (imgHashtables != null)
                {
                    
                    foreach (object item in imgHashtables)
                    {
                        Hashtable img = item as Hashtable;

                        string url = img["src"].ToString();
                        HouseImage theImg = new HouseImage();
                        theImg.Image = url;
                        // No ImageType is set here, and each image is passed to
                        // AddPictureByHouseImage instead of being added to a specific list.
                        data.AddPictureByHouseImage(theImg);
                    }
                }
            }


            #endregion

        }
    }
}
