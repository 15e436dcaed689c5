/*
 * Fills a HouseData from a house-edit form page by reading control values from the parsed
 * HtmlDocument and, where needed, from the raw Html text. GetDetailResult runs a fixed sequence of
 * sections: rent type, community name, district and address, building/unit/room numbers, layout,
 * floor, area, house category, fitment, orientation, facilities, price, payment, title,
 * description and three image lists. Most fields try one control name and then a second or third
 * name, taking the value from the first one found. Several sections feed assembled text to
 * PerDataExtracter parsers rather than setting fields directly. The area section's text match runs
 * after the two selects it overwrites, so their relative order decides which value is kept.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using System.Web;
using System.Collections;
using belteRo;


namespace HouseClient.Collect.Website
{
    public class Threeweb_EditHouse_Template4
    {
        /// <summary>
        /// Fields whose controls are not found keep whatever value data already had, except
        /// UintInfo and RentData.HouseHave, which are always reset.
        /// </summary>
        public static void GetDetailResult(HouseClient.WebInfoExtracter.CollectContext context, ref HouseData data)
        { 
            #region 租房类型
            // If the rent-way div is missing, RentType is left unchanged; it is only set to Floors
            // or Frp when the div exists.
            HtmlElement helike = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName,
                "div", "ui-form rent-way", ref helike))
            {
                // Only the checked label in the rent-way div is looked at: the word for whole-unit
                // rent in that label gives Floors. Otherwise the rent type is Frp.
                bool wholeRent = false;
                foreach (HtmlElement item in helike.GetElementsByTagName("label"))
                {
                    HtmlElement hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "\"checked\"")
                        && FFHelper.ContainsString(hecol.HTML, "整租"))
                    {
                        wholeRent = true;
                        break;
                    }
                }
                if (wholeRent)
                {
                    data.RentData.RentType = RentType.Floors;
                }
                else
                {
                    data.RentData.RentType = RentType.Frp;
                }
            }
            #endregion

            #region 位置-小区名称
            // data1 is reused below for the district text match, so its value here is not relied
            // on later.
            string data1 = string.Empty;
            HtmlElement he;
            he = null;
            // The community58 input is preferred; the text after "小区：" up to the next "</span>" in
            // the raw Html is only a fallback.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "community58", out he))
            {
                data.AreaName = (he.GetAttributeString("value", "")).Trim();
            }
            else
            {
                if (FFHelper.TrySubString1(context.Html, "小区：", "</span>", out data1))
                {
                    // The fallback slice may contain markup, so it goes through FFHelper.ClearHTML
                    // before being stored.
                    data.AreaName = FFHelper.ClearHTML(data1);
                }
            }
            #endregion


            #region 区域
            HtmlElement hesel;
            hesel = null;
            // The selected option of zone58 gives Wymc and the selected option of biz58 gives
            // CommName, matched by the exact attribute value "selected". Either may be overwritten
            // by the district text further down.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
                "select", "zone58", ref hesel))
            {
                TagCollection tags = hesel.GetElementsByTagName("option");
                foreach (HtmlElement item in tags)
                {
                    HtmlElement hecol = item;
                    if (FFHelper.EqualsString(hecol.GetAttributeString("selected", ""),
                        "selected"))
                    {
                        string currQu = hecol.Text;
                        data.Wymc = currQu;
                        break;
                    }
                }
            }

            hesel = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ID,
                "select", "biz58", ref hesel))
            {
                TagCollection tags = hesel.GetElementsByTagName("option");
                foreach (HtmlElement item in tags)
                {
                    HtmlElement hecol = item;
                    if (FFHelper.EqualsString(hecol.GetAttributeString("selected", ""),
                        "selected"))
                    {
                        string currQu = hecol.Text;
                        data.CommName = currQu;
                        break;
                    }
                }

            }
            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "address58", out he))
            {
                data.Address = (he.GetAttributeString("value", "")).Trim();
            }
            //区域板块：新街口 - 新街口

            if (FFHelper.TrySubString1(context.Html, "区域板块：", "</span>", out data1))
            {
                // The text match runs after the selects, so when it is found it wins. For "新街口 -
                // 新街口", the split on '-' gives "新街口 " and " 新街口", which trim to Wymc "新街口" and
                // CommName "新街口". With a single part only Wymc changes and CommName keeps the
                // select's value.
                data1 = FFHelper.ClearHTML(data1);
                List<string> hk = new List<string>(data1.Split(new char[] {'-'},
                    StringSplitOptions.RemoveEmptyEntries));
                if (hk.Count > 0)
                {
                    data.Wymc = hk[0].Trim();
                }
                if (hk.Count > 1)
                {
                    data.CommName = hk[1].Trim();
                }
            }
            #endregion

            #region 房屋的结构信息
            // A fresh HouseUint replaces any earlier one, so building, unit and room are empty
            // unless found below.
            data.UintInfo = new HouseUint();
            he = null;
            // Each of the three unit fields tries a control whose checkname is the ...name form
            // first, then the alternate checkname.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "input", "checkname", "buildingname", out he))
            {
                data.UintInfo.BuildingValue = (he.GetAttributeString("value", "")).Trim();
            }
            else if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "input", "checkname", "buildingvalue", out he))
            {
                data.UintInfo.BuildingValue = (he.GetAttributeString("value", "")).Trim();
            }

            he = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "input", "checkname", "unitname", out he))
            {
                data.UintInfo.Unit = (he.GetAttributeString("value", "")).Trim();
            }
            else if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "input", "checkname", "unit", out he))
            {
                data.UintInfo.Unit = (he.GetAttributeString("value", "")).Trim();
            }

            he = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "input", "checkname", "housename", out he))
            {
                data.UintInfo.Housenumber = (he.GetAttributeString("value", "")).Trim();
            }
            else if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "input", "checkname", "housenumber", out he))
            {
                data.UintInfo.Housenumber = (he.GetAttributeString("value", "")).Trim();
            }
            #endregion

            #region 户型
            // The layout text is built piece by piece. For shi=3, ting=2, wei=1 it becomes
            // "3室2厅1卫". A missing piece is simply left out, for example "3室1卫". If none is found,
            // an empty string reaches the parser.
            string type = string.Empty;
            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "shi", out he)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "room", out he))
            {
                type = (he.GetAttributeString("value", "")).Trim() + "室";
            }

            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "ting", out he)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "hall", out he))
            {
                type += (he.GetAttributeString("value", "")).Trim() + "厅";
            }

            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "wei", out he)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "bathroom", out he))
            {
                type += (he.GetAttributeString("value", "")).Trim() + "卫";
            }

            // TryParseHouseType1 is relied on to read the concatenated text and set the layout
            // fields on data.
            PerDataExtracter.TryParseHouseType1(type, ref data);


            #endregion

            #region 楼层
            // The floor text is "floor/total", for example "5/18". With only the floor found it is
            // "5/", and with only the total found it is "18" with no slash.
            string lc = string.Empty;
            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "suoZaiLouCeng", out he)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "floor", out he))
            {
                lc = (he.GetAttributeString("value", "")).Trim() + "/";
            }

            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "zongLouCeng", out he)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "allFloor", out he))
            {
                lc += (he.GetAttributeString("value", "")).Trim();
            }

            PerDataExtracter.TryParseHouseFloor(lc, ref data);
            #endregion

            #region 面积
            // Three control names are tried in order, and the first one found supplies the raw
            // area text for TryParseBuildArea.
            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                 "input", "mianJi", out he)

                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "allArea", out he)

                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                    "input", "roomarea", out he))
            {
                string fjf = (he.GetAttributeString("value", "")).Trim();
                PerDataExtracter.TryParseBuildArea(fjf, ref data);
            }
            #endregion

            #region 户型类别及装修状况
            he = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "select", "checkname", "housetype", out he)
                || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                    "select", "name", "housetype", out he))
            {
                // The option loop checks for "selected" anywhere in an option's markup. It stops
                // only when the selected text names 住宅 (Mansion) or 别墅 (Villa). A selected option
                // with other text leaves SubType unchanged and the scan continues.
                foreach (HtmlElement item in he.GetElementsByTagName("option"))
                {
                    HtmlElement hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        //选中  
                        string n = hecol.Text;
                        if (FFHelper.ContainsString(n, "住宅"))
                        {
                             data.SubType = HouseDataSubType.Mansion;
                            break;
                        }
                        if (FFHelper.ContainsString(n, "别墅"))
                        {
                            data.SubType = HouseDataSubType.Villa;
                            break;
                        }
                    }
                }
            }

            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
               "select", "zhuangXiuQingKuang", out he)

                || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "select", "name", "housefit", out he))
            {
                // The first option whose markup contains "selected" gives the fitment text, with
                // markup stripped.
                foreach (HtmlElement item in he.GetElementsByTagName("option"))
                {
                    HtmlElement hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        data.FitmentType = FFHelper.ClearHTML(hecol.Text);
                        break;
                    }
                }
            }
            #endregion

            #region 房间朝向
            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "select", "chaoXiang", out he)

                || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "select", "name", "exposure", out he))
            {
                // Orientation uses the same rule as fitment: the first option marked selected
                // supplies the text.
                foreach (HtmlElement item in he.GetElementsByTagName("option"))
                {
                    HtmlElement hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        data.HouseOri = FFHelper.ClearHTML(hecol.Text);
                        break;
                    }
                }
            }

            #endregion

            #region 配套设施
            // The list is cleared first so it reflects only this page. If the checkbox wrapper is
            // missing, it stays empty.
            data.RentData.HouseHave.Clear();
            he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName,
                "div", "publish-checkboxwrap", ref he))
            {
                foreach (HtmlElement item in he.GetElementsByTagName("label"))
                {
                    HtmlElement hecol = item;
                    // Only labels whose markup carries the quoted "checked" attribute value are
                    // taken, and their trimmed text is added.
                    if (FFHelper.ContainsString(hecol.HTML, "\"checked\""))
                    {
                        data.RentData.HouseHave.Add(hecol.Text.Trim());
                    }
                }
            }
            #endregion

            #region 租金，租期，其他说明

            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "jiaGe", out he)

                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "rentprice", out he))
            {
                // The raw price text, not a number, is handed to TryParsePrice, which is relied on
                // to set the price on data.
                string jiage = (he.GetAttributeString("value", "")).Trim();
                PerDataExtracter.TryParsePrice(jiage, ref data);
            }


            he = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "select", "checkname", "paymode", out he)

                || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument,
                "select", "name", "paymode", out he))
            {
                foreach (HtmlElement item in he.GetElementsByTagName("option"))
                {
                    HtmlElement hecol = item;
                    if (FFHelper.ContainsString(hecol.HTML, "selected"))
                    {
                        // The visible text of the first selected payment option is parsed by
                        // HousePayment.Parse.
                        data.RentData.Payment = HousePayment.Parse(hecol.Text);
                        break;
                    }
                }
            }

            #endregion

            #region 标题，出租描述
            he = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument,
                "input", "title", out he))
            {
                data.Title = (he.GetAttributeString("value", "")).Trim();
            }
            he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name,
                "textarea", "kdedit", ref he))
            {
                // DataType is not set in this method, so the caller's value decides the branch.
                // Rent listings keep the editor's markup (InnerHtml), while others keep plain
                // Text.
                if (data.DataType == HouseDataType.Rent)
                {
                    data.Content = (he.InnerHtml).Trim();
                }
                else
                {
                    data.Content = (he.Text).Trim();
                }
            }
            #endregion


            #region 图片
            string imgJson = string.Empty;
            // The image lists are JavaScript string literals in the raw Html. The JSON between
            // "var roomImages = '" and "';" is decoded into an ArrayList of Hashtables, and each
            // entry's "src" becomes one image.
            if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out imgJson))
            {
                // A decode result that is not an ArrayList is skipped silently. The target lists
                // are appended to, not cleared.
                ArrayList imgHashtables = JSON.JsonDecode(imgJson) as ArrayList;
                if (imgHashtables != null)
                {
                    foreach (object item in imgHashtables)
                    {
                        object sk = item;
                        Hashtable img = sk as Hashtable;

                        string url = img["src"].ToString();
                        HouseImage theImg = new HouseImage();
                        theImg.Image = url;
                        theImg.ImageType = HouseImageEnum.室内图;
                        data.Images.Add(theImg);
                    }
                }
            }

            // Layout images use the same format but go to HouseTypeImages, tagged 户型图.
            if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out imgJson))
            {
                ArrayList imgHashtables = JSON.JsonDecode(imgJson) as ArrayList;
                if (imgHashtables != null)
                {
                    foreach (object item in imgHashtables)
                    {
                        object sk = item;
                        Hashtable img = sk as Hashtable;

                        string url = img["src"].ToString();
                        HouseImage theImg = new HouseImage();
                        theImg.Image = url;
                        theImg.ImageType = HouseImageEnum.户型图;
                        data.HouseTypeImages.Add(theImg);
                    }
                }
            }

            // Exterior images go to AreaImages, tagged 外观图, which keeps the three image kinds in
            // separate collections.
            if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out imgJson))
            {
                ArrayList imgHashtables = JSON.JsonDecode(imgJson) as ArrayList;
                if (imgHashtables != null)
                {
                    foreach (object item in imgHashtables)
                    {
                        Hashtable img = item as Hashtable;

                        string url = img["src"].ToString();
                        HouseImage theImg = new HouseImage();
                        theImg.Image = url;
                        theImg.ImageType = HouseImageEnum.外观图;
                        data.AreaImages.Add(theImg);
                    }
                }
            }
            #endregion
        }
    }
}
