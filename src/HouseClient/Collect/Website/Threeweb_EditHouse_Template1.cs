/*
 * Reads a listing's edit form from a loaded HTML page into a HouseData, one field at a time.
 * GetDetailResult locates each field by trying one or more alternative element names or ids in
 * order and uses the first that exists. It reads an input's value attribute, the chosen option of
 * a select, or a textarea's text. Raw strings for layout, floor, area, price and age are handed to
 * PerDataExtracter for parsing, while images come from JSON arrays embedded in the page script. A
 * field whose element is absent keeps its prior value, and a later step overwrites an earlier one
 * only when its element is found.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using System.Collections;


using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Import;

namespace HouseClient.Collect.Website
{
    public class Threeweb_EditHouse_Template1
    {
        /// <summary>
        /// data is filled in place and never replaced. Step order matters where two steps write the
        /// same field: the zone58 and biz58 selects run after the wrap-div spans, so they overwrite
        /// Wymc and CommName when a chosen option exists.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            List<HtmlElement> detailEleList = new List<HtmlElement>();

            // Collects divs whose class is exactly "ui-form publish-auto-wrap"; the first one
            // supplies the area name and the second the district and business-area text.
            foreach (HtmlElement element in context.HtmlDocument.GetElementsByTagName("div"))
            {
                if (element.CssClass.EqualsString("ui-form publish-auto-wrap"))
                {
                    detailEleList.Add(element);
                }
            }
            HtmlElement span = null;

            if (detailEleList.Count > 0)
            {
                span = null;
                // The span found in the first wrap div supplies AreaName after ClearHTML; with no
                // wrap div or no span, AreaName is left for the community58 fallback.
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(detailEleList[0], "span", ref span))
                {
                    data.AreaName = span.Text.ClearHTML();
                }
            }

            List<string> cellText = null;

            if (detailEleList.Count > 1)
            {
                span = null;

                if (OpenlabHtmlHelper.TryGetTopHtmlElement(detailEleList[1], "span", ref span))
                {
                    // The span text is split on '-' with empty parts dropped, e.g. "A-B" gives
                    // Wymc A and CommName B; a single part sets only Wymc and leaves CommName
                    // unchanged.
                    cellText = new List<string>(span.Text.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries));
                    if (cellText.Count > 0)
                    {
                        data.Wymc = cellText[0];
                    }
                    if (cellText.Count > 1)
                    {
                        data.CommName = cellText[1];
                    }
                }
            }
            HtmlElement input = null;
            // The community58 input is only a fallback, read when the first wrap div gave no
            // AreaName (or AreaName was empty on entry).
            if (string.IsNullOrEmpty(data.AreaName))
            {
                if (ThreewebUtility.TryGetHtmlElementByName(
                    context.HtmlDocument, "input", "community58",
                    out input))
                {
                    data.AreaName = input.GetAttributeString("value", "").Trim();
                }
            }

            HtmlElement select = null;

            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "zone58", ref select))
            {
                foreach (HtmlElement sele in select.GetElementsByTagName("option"))
                {
                    HtmlElement option = sele;
                    //区域
                    if (option.HTML.ContainsString("selected"))
                    {
                        string optionText = option.Text;
                        data.Wymc = optionText;
                        break;
                    }
                }
            }

            select = null;
            //商圈
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "biz58", ref select))
            {
                foreach (HtmlElement sele in select.GetElementsByTagName("option"))
                {
                    HtmlElement option = sele;
                    // Same test as the zone select: the first chosen business-area option replaces
                    // CommName.
                    if (option.HTML.ContainsString("selected"))
                    {
                        string optionText = option.Text;
                        data.CommName = optionText;
                        break;
                    }
                }
            }

            //地址

            input = null;

            // Address comes only from the address58 input; when that input is missing,
            // data.Address keeps whatever it held.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "address58", out input))
            {
                data.Address = input.GetAttributeString("value", "").Trim();
            }

            //户型

            string houseType = string.Empty;

            // Each layout part tries the pinyin name first, then the English one, and the parts
            // are joined with their unit characters, e.g. values 3, 2 and 1 give "3室2厅1卫". A
            // missing input drops its part entirely, while an empty value still adds the bare
            // character, before TryParseHouseType1 interprets the whole string.
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml,
                "input", "shi", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml,
                "input", "room", ref input))
            {
                houseType = input.GetAttributeString("value", "").Trim() + "室";
            }
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml,
                "input", "ting", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml,
                "input", "hall", ref input))
            {
                houseType += input.GetAttributeString("value", "").Trim() + "厅";
            }
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml,
                "input", "wei", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml,
                "input", "bathroom", ref input))
            {
                houseType += input.GetAttributeString("value", "").Trim() + "卫";
            }
            PerDataExtracter.TryParseHouseType1(houseType, ref data);

            //类型
            select = null;
            // Unlike the other selects, this one tests the option's selected attribute value. Only
            // chosen text containing 住宅 or 别墅 changes SubType and ends the scan; a chosen option
            // with other text leaves SubType as it was and the loop continues.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "housetype", ref select))
            {
                foreach (HtmlElement sele in select.GetElementsByTagName("option"))
                {
                    HtmlElement option = sele;
                    if (option.GetAttributeString("selected", "").EqualsString("selected"))
                    {
                        string optionText = option.Text;
                        if (optionText.ContainsString("住宅"))
                        {
                            data.SubType = HouseDataSubType.住宅;
                            break;
                        }
                        if (optionText.ContainsString("别墅"))
                        {
                            data.SubType = HouseDataSubType.别墅;
                            break;
                        }

                    }
                }
            }
            // Fitment and orientation each try two select names in turn and take the chosen
            // option's text with HTML stripped; neither is parsed further.
            select = null;
            //装修情况
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "\"zhuangXiuQingKuang\"", ref select)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "\"housefit\"", ref select))
            {
                foreach (HtmlElement sele in select.GetElementsByTagName("option"))
                {
                    HtmlElement option = sele;
                    if (option.HTML.ContainsString("selected"))
                    {
                        data.FitmentType = option.Text.ClearHTML();
                        break;
                    }
                }
            }
            select = null;
            //朝向
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "\"chaoXiang\"", ref select)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "\"houseorient\"", ref select))
            {
                foreach (HtmlElement sele in select.GetElementsByTagName("option"))
                {
                    HtmlElement option = sele;
                    if (option.HTML.ContainsString("selected"))
                    {
                        data.HouseOri = option.Text.ClearHTML();
                        break;
                    }
                }
            }
            // The floor string is built as "<floor>/<total>", e.g. 5 and 18 give "5/18"; without
            // the floor input it is just the total, and without the total it ends in a slash.
            // TryParseHouseFloor then reads it.
            string floorString = string.Empty;
            input = null;
            //楼层
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"suoZaiLouCeng\"", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"floor\"", ref input))
            {
                floorString = input.GetAttributeString("value", "").Trim() + "/";
            }

            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"zongLouCeng\"", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"allFloor\"", ref input))
            {
                floorString += input.GetAttributeString("value", "").Trim();
            }
            PerDataExtracter.TryParseHouseFloor(floorString, ref data);

            // UintInfo is replaced with a fresh HouseUint on every call, so building, unit and
            // room number from any earlier source are discarded even when none of the inputs below
            // exists.
            data.UintInfo = new HouseUint();
            input = null;
            //栋
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"buildingname\"", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"buildingvalue\"", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"params_19\"", ref input)
                )
            {
                data.UintInfo.BuildingValue = input.GetAttributeString("value", "").Trim();
            }
            input = null;
            //单元
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"unitname\"", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"unit\"", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"params_20\"", ref input)
                )
            {
                data.UintInfo.Unit = input.GetAttributeString("value", "").Trim();
            }
            // Unlike building and unit, each room-number candidate counts only when its trimmed
            // value is non-empty, so an empty housename input falls through to housenumber and
            // then to params_21.
            input = null;
            //室
            if ((OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"housename\"", ref input) &&
                !string.IsNullOrEmpty(input.GetAttributeString("value", "").Trim()))
                || (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"housenumber\"", ref input) &&
                !string.IsNullOrEmpty(input.GetAttributeString("value", "").Trim()))
                || (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"params_21\"", ref input) &&
                !string.IsNullOrEmpty(input.GetAttributeString("value", "").Trim()))
                )
            {
                data.UintInfo.Housenumber = input.GetAttributeString("value", "").Trim();
            }
            //建筑面积
            input = null;
            // Area is read from mianJi or else allArea and parsed by TryParseBuildArea; with
            // neither input present, the area fields are untouched.
            if (OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"mianJi\"", ref input)
                || OpenlabHtmlHelper.TryGetHtmlElement(
                context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"allArea\"", ref input)
                )
            {
                string buildArea = input.GetAttributeString("value", "").Trim();

                PerDataExtracter.TryParseBuildArea(buildArea, ref data);
            }
            //归属
            select = null;
            // A chosen option with value 3 adds 中介个人, 2 adds 中介公司, and any other value adds 个人.
            // The flags are OR-ed into HouseExtType, so bits set before this call, or by the
            // radios below, are kept together.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "\"property\"", ref select))
            {
                foreach (HtmlElement sele in select.GetElementsByTagName("option"))
                {
                    HtmlElement option = sele;
                    if (option.HTML.ContainsString("selected"))
                    {
                        string value = option.GetAttributeString("value", "").Trim();
                        if (value == "3")
                        {
                            data.HouseExtType |= HouseExtType.中介个人;
                        }
                        else if (value == "2")
                        {
                            data.HouseExtType |= HouseExtType.中介公司;
                        }
                        else
                        {
                            data.HouseExtType |= HouseExtType.个人;
                        }
                        break;
                    }
                }
            }
            //产权性质
            select = null;
            // The chosen property-type option's raw text goes to Jyxz without HTML stripping.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "select", "\"propertyType\"", ref select))
            {
                foreach (HtmlElement sele in select.GetElementsByTagName("option"))
                {
                    HtmlElement option = sele;
                    if (option.HTML.ContainsString("selected"))
                    {
                        data.Jyxz = option.Text;
                        break;
                    }
                }
            }

            //房龄
            input = null;
            // When the age input exists, ParseHouseYear's result overwrites HouseAge even if the
            // value is empty.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByHtml, "input", "\"age\"", ref input))
            {
                string houseageStr = input.GetAttributeString("value", "").Trim();
                data.HouseAge = PerDataExtracter.ParseHouseYear(houseageStr);
            }

            //满两年
            List<HtmlElement> radioInput = null;
            // Radio inputs are matched by "period" in their inner HTML, and only the first one
            // whose HTML contains "checked" is read; value 1 adds 两年唯一. If no radio is checked,
            // nothing changes.
            if (ThreewebUtility.TryGetHtmlElementListByInnerHtml(context.HtmlDocument, "input", "period", out radioInput))
            {
                foreach (HtmlElement item in radioInput)
                {
                    HtmlElement tempInput = item;
                    if (tempInput.HTML.ContainsString("checked"))
                    {
                        string value = tempInput.GetAttributeString("value", "");
                        if (value.EqualsString("1"))
                        {
                            data.HouseExtType |= HouseExtType.两年唯一;
                        }

                        else if (value.EqualsString("2"))
                        {
                            
                            data.IsOverFiveYear = true;
                        }
                        else
                        {
                            data.IsOverFiveYear = false;
                        }
                        break;
                    }
                }
                
            }
            //满五年
            radioInput = null;
            // For the unique radios only value 1 matters, adding 五年唯一; any other checked value
            // adds nothing, and the first checked radio ends the scan.
            if (ThreewebUtility.TryGetHtmlElementListByInnerHtml(context.HtmlDocument, "input", "unique", out radioInput))
            {
                foreach (HtmlElement item in radioInput)
                {
                    HtmlElement tempInput = item;
                    if (tempInput.HTML.ContainsString("checked"))
                    {
                        string value = tempInput.GetAttributeString("value", "");
                        if (value.EqualsString("1"))
                        {
                            data.HouseExtType |= HouseExtType.五年唯一;
                        }
                        break;
                    }
                }

            }
            // Total price is found by id rather than by HTML content, and its trimmed value is
            // handed to TryParsePrice.
            input = null;
            //总价
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "input", "totalPrice", ref input))
            {
                string totalPrice = input.GetAttributeString("value", "").Trim();

                PerDataExtracter.TryParsePrice(totalPrice, ref data);
            }

            // The title is the trimmed value of the input named title; without it, data.Title is
            // unchanged.
            input = null;
            //标题
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out input))
            {
                data.Title = input.GetAttributeString("value", "").Trim();
            }



            input = null;
            //佣金
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "name", "commissionauto", out input)
                || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "commissionauto", out input)
                )
            {
                float yuanjinValue = 0;
                float.TryParse(input.GetAttributeString("value", ""), out yuanjinValue);
                data.RentData.Orientation = yuanjinValue.ToString();
            }

            // Tags are read from either of two containers found by id. Each nested span whose text
            // lacks 标签 is appended to Traffic with a leading comma, e.g. tags A and B on an empty
            // Traffic give ",A,B".
            HtmlElement div = null;
            //房源标签
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "span", "labels_label_standard", ref div)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "span", "labels_label_ajk", ref div))
            {
                foreach (HtmlElement child in div.GetElementsByTagName("span"))
                {
                    span = child;
                    if (!span.Text.ContainsString("标签"))
                    {
                        data.Traffic += "," + span.Text;
                    }
                }
            }

            // The four textareas txt_1 to txt_4 map in turn to Content, YeZhuXingTai, XiaoQuPeiTao
            // and FuWuJieShao, each trimmed.
            div = null;
            //详细描述
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "textarea", "txt_1", ref div))
            {
                data.Content = div.Text.Trim();
            }

            div = null;
            //产权描述
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "textarea", "txt_2", ref div))
            {
                data.YeZhuXingTai = div.Text.Trim();
            }

            div = null;
            //小区配套
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "textarea", "txt_3", ref div))
            {
                data.XiaoQuPeiTao = div.Text.Trim();
            }

            div = null;

            //服务介绍
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ById, "textarea", "txt_4", ref div))
            {
                data.FuWuJieShao = div.Text.Trim();
            }

            // The image lists are JSON arrays embedded in the script as single-quoted string
            // literals. TrySubString1 cuts the text between the var prefix and the closing quote
            // and semicolon, and a decode result that is not an array is ignored.
            string json = string.Empty;


            if (context.Html.TrySubString1("var roomImages = '", "';", out json))
            {
                ArrayList array = JSON.JsonDecode(json) as ArrayList;
                if (array != null)
                {
                    foreach (object item in array)
                    {
                        object obj = item;
                        var objHas = obj as Hashtable;
                        // Each entry must be an object with a src key; an entry without one throws
                        // and ends the whole method, leaving the images added so far.
                        string imageUrl = objHas["src"].ToString();

                        HouseImage imageItem = new HouseImage();
                        imageItem.Image = imageUrl;
                        imageItem.ImageType = HouseImageEnum.室内图;
                        data.Images.Add(imageItem);
                    }
                }
            }
            // Model images are extracted the same way and go to HouseTypeImages as 户型图.
            if (context.Html.TrySubString1("var modelImages = '", "';", out json))
            {
                ArrayList array = JSON.JsonDecode(json) as ArrayList;
                if (array != null)
                {
                    foreach (object item in array)
                    {
                        object obj = item;
                        var objHas = obj as Hashtable;
                        string imageUrl = objHas["src"].ToString();

                        HouseImage imageItem = new HouseImage();
                        imageItem.Image = imageUrl;
                        imageItem.ImageType = HouseImageEnum.户型图;
                        data.HouseTypeImages.Add(imageItem);
                    }
                }
            }

            // Outside images are extracted the same way and go to AreaImages as 小区图; the three
            // image lists are independent, so a missing variable skips only its own list.
            if (context.Html.TrySubString1("var outsideImages = '", "';", out json))
            {
                ArrayList array = JSON.JsonDecode(json) as ArrayList;
                if (array != null)
                {
                    foreach (object item in array)
                    {
                        object obj = item;
                        var objHas = obj as Hashtable;
                        string imageUrl = objHas["src"].ToString();

                        HouseImage imageItem = new HouseImage();
                        imageItem.Image = imageUrl;
                        imageItem.ImageType = HouseImageEnum.小区图;
                        data.AreaImages.Add(imageItem);
                    }
                }
            }
        }
    }
}
