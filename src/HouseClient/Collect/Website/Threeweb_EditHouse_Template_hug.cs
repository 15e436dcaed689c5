/*
 * Reads a house listing's edit form from a page held in a CollectContext and copies its values
 * into a HouseData passed by reference. GetDetailResult is the single entry point: it first picks
 * DataType from the page URL, then walks the form field by field, finding inputs, selects,
 * textareas and labels in context.HtmlDocument and cutting text snippets and embedded JSON out of
 * context.Html. Most fields are looked up under two or three alternative names or markers, and the
 * first one found wins. Raw strings such as room counts, floors, areas and prices go to
 * WebInfoExtracter.PerDataExtracter parsers, which write into the same data. Fields whose element
 * is not found keep the values the caller supplied, except UintInfo and HouseHave, which are
 * rebuilt here.
 */
using System;
using System.Collections.Generic;
using Openlab.Utils.Html;
using System.Collections;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Holds only static code and keeps no state between calls, so every result lives in the
    /// HouseData argument.
    /// </summary>
    public class Threeweb_EditHouse_Template_hug
    {
        /// <summary>
        /// Expects data.RentData, data.Images, data.HouseTypeImages and data.AreaImages to be
        /// non-null, since they are dereferenced without checks. Order matters: DataType and
        /// RentType are set first because the area block and the final HouseHave block branch on
        /// them. Several later lookups also overwrite earlier ones: the dictionary JSON replaces
        /// the unit inputs, and the describe textarea replaces txt_1.
        /// </summary>
        public static void GetDetailResult(WebInfoExtracter.CollectContext context, ref HouseData data)
        {
            // Any URL containing rent/ is treated as 群租; every other URL, whatever its path, falls
            // to 楼盘表.
            if (WebInfoExtracter.FFHelper.ContainsString(context.PageUrl, "rent/"))
            {
                data.DataType = HouseDataType.群租;
            }
            else
            {
                data.DataType = HouseDataType.楼盘表;
            }            
            // he is a scratch slot reused by many later lookups, which is why it is set back to
            // null before each of them.
            HtmlElement he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByCssClass,
                "div",
                "ui-form rent-way",
                ref he))
            {
                // Only a checked label in the rent-way block is looked at: 合租 in that label
                // gives shared rent. If the block is absent, RentType is left as it was.
                bool sharedRent = false;
                foreach (HtmlElement label in he.GetElementsByTagName("label"))
                {
                    // Both tests are substring checks on the label's markup, so the word checked
                    // anywhere in it counts, and the first such label ends the loop.
                    if (WebInfoExtracter.FFHelper.ContainsString(label.HTML, "checked")
                        && WebInfoExtracter.FFHelper.ContainsString(label.HTML, "合租"))
                    {
                        sharedRent = true;
                        break;
                    }
                }
                // When the block exists but has no checked 合租 label, the result is 整租, so the
                // incoming RentType is always overwritten in that case.
                if (sharedRent)
                {
                    data.RentData.RentType = RentType.合租;
                }
                else
                {
                    data.RentData.RentType = RentType.整租;
                }
            }

            // value is shared scratch text for many later steps; each step assigns it before
            // reading it.
            string value = string.Empty;
            //小区
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "小区：", "</span>", out value))
            {
                // The text between the label and the next </span> is stripped of markup before
                // storing; if the label is absent, AreaName keeps its old value.
                data.AreaName = WebInfoExtracter.FFHelper.ClearHTML(value);
            }
            //区域， 商圈
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "58区域板块：", "</span>", out value) || WebInfoExtracter.FFHelper.TrySubString1(context.Html, "安居客区域板块：", "</span>", out value) || WebInfoExtracter.FFHelper.TrySubString1(context.Html, "区域商圈：", "</span>", out value))
            {
                // The three labels are tried in order, and the first one found supplies value. Its
                // text is split on hyphens with empty parts dropped: A - B gives Wymc A and
                // CommName B. A text with no hyphen fills only Wymc, and any third part is
                // ignored.
                value = WebInfoExtracter.FFHelper.ClearHTML(value);
                List<string> areaNields = new List<string>(value.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries));
                if (areaNields.Count > 0)
                {
                    data.Wymc = areaNields[0].Trim();
                }
                if (areaNields.Count > 1)
                {
                    data.CommName = areaNields[1].Trim();
                }
            }
            //房型室
            string htmType = string.Empty;
            HtmlElement input = null;
            // The layout text is built from up to three inputs, each tried under two names. With
            // shi 2, ting 1 and wei 1 it becomes 2室1厅1卫. A missing input drops its part, so ting 1
            // and wei 1 alone give 1厅1卫.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "shi", out input) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "room", out input))
            {
                // The empty default means an input without a value attribute still adds its
                // suffix, giving just 室 here.
                htmType = input.GetAttributeString("value", "").Trim() + "室";
            }
            //房型厅
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "ting", out input) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "hall", out input))
            {
                htmType = htmType + input.GetAttributeString("value", "").Trim() + "厅";
            }
            //房型卫
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input","wei",out input) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "bathroom", out input))
            {
                htmType = htmType + input.GetAttributeString("value", "").Trim() + "卫";
            }
            // Called even when htmType is empty because none of the inputs was found.
            WebInfoExtracter.PerDataExtracter.TryParseHouseType1(htmType,ref data);
            //住宅类别
            HtmlElement select = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "select",
                "housetype",
                ref select))
            {
                foreach (HtmlElement option in select.GetElementsByTagName("option"))
                {
                    HtmlElement ho = option;
                    // Only an option whose selected attribute equals selected is read. Only 住宅 or
                    // 别墅 stop the scan; a selected option naming neither leaves SubType unchanged,
                    // and the loop goes on to later options.
                    if (WebInfoExtracter.FFHelper.EqualsString(ho.GetAttributeString("selected", ""), "selected"))
                    {
                        string mValue = ho.Text;
                        if (WebInfoExtracter.FFHelper.ContainsString(mValue, "住宅"))
                        {
                            data.SubType = HouseDataSubType.住宅;
                            break;
                        }
                        else if (WebInfoExtracter.FFHelper.ContainsString(mValue, "别墅"))
                        {
                            data.SubType = HouseDataSubType.别墅;
                            break;
                        }
                    }
                }
            }
            //装修情况
            select = null;
            // Uses the same rule as the house type select. The first option marked selected gives
            // its tag-stripped text, and with none selected FitmentType keeps its prior value.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "zhuangXiuQingKuang", out select) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "housefit", out select))
            {
                foreach (HtmlElement option in select.GetElementsByTagName("option"))
                {
                    HtmlElement ho = option;
                    if (WebInfoExtracter.FFHelper.EqualsString(ho.GetAttributeString("selected", ""), "selected"))
                    {
                        data.FitmentType = WebInfoExtracter.FFHelper.ClearHTML(ho.Text);
                        break;
                    }
                }
            }
            //朝向
            select = null;
            // Orientation uses the same first-selected-option rule and writes the stripped text to
            // HouseOri.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "chaoXiang", out select) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "houseorient", out select))
            {
                foreach (HtmlElement option in select.GetElementsByTagName("option"))
                {
                    HtmlElement ho = option;
                    if (WebInfoExtracter.FFHelper.EqualsString(ho.GetAttributeString("selected", ""), "selected"))
                    {
                        data.HouseOri = WebInfoExtracter.FFHelper.ClearHTML(ho.Text);
                        break;
                    }
                }
            }
            //楼层
            string loucheng = string.Empty;
            input = null;
            // The floor text is built as current/total: floor 5 and total 18 give 5/18. If only
            // the current floor input exists, the text ends with a slash, as 5/. If only the total
            // exists, it is 18 with no slash. TryParseHouseFloor receives whatever results.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "suoZaiLouCeng", out input) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floor", out input))
            {
                loucheng = input.GetAttributeString("value", "").Trim() + "/";
            }
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "zongLouCeng", out input) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allFloor", out input))
            {
                loucheng = loucheng + input.GetAttributeString("value", "").Trim();
            }
            WebInfoExtracter.PerDataExtracter.TryParseHouseFloor(loucheng, ref data);

            #region
            // UintInfo is replaced with a fresh HouseUint on every call, so any earlier building,
            // unit and house number are dropped before the lookups below fill them.
            data.UintInfo = new HouseUint();
            //栋座号
            input = null;
            // Each of the three searches includes double quotes in its search text, and the first
            // that finds an input supplies BuildingValue. The unit and house number blocks below
            // use the same order of preference.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"buildingname\"",
                ref input)||
                OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"buildingvalue\"",
                ref input)||
                OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"params_19\"",
                ref input)
                )
            {
                data.UintInfo.BuildingValue = input.GetAttributeString("value", "").Trim();
            }
            //单元号
            input = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"unitname\"",
                ref input)||
                OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"unit\"",
                ref input)
                ||
                OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"params_20\"",
                ref input)
                )
            {
                data.UintInfo.Unit = input.GetAttributeString("value", "").Trim();
            }
            //房号
            input = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"housename\"",
                ref input)
                ||
                OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"housenumber\"",
                ref input)
                ||
                OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "input",
                "\"params_21\"",
                ref input)
                )
            {
                data.UintInfo.Housenumber = input.GetAttributeString("value", "").Trim();
            }
            string windowData = string.Empty;
            // Both spacings of the assignment are tried. The snippet runs up to the first
            // semicolon after the marker.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "window.dictionaryData =", ";", out windowData) || WebInfoExtracter.FFHelper.TrySubString1(context.Html, "window.dictionaryData=", ";", out windowData))
            {
                try
                {
                    // When this JSON is present, it overwrites the three values taken from inputs
                    // above. If decoding does not give a Hashtable, or a key is missing, ToString
                    // throws and the empty catch swallows it. Values assigned before the throw
                    // stay, so buildingName can be replaced while unit and house number keep the
                    // input values.
                    Hashtable ht = JSON.JsonDecode(windowData) as Hashtable;
                    data.UintInfo.BuildingValue = ht["buildingName"].ToString();
                    data.UintInfo.Unit = ht["unitName"].ToString();
                    data.UintInfo.Housenumber = ht["houseNumberName"].ToString();
                }
                catch
                { }
            }
            #endregion

            #region
            
            // Area handling depends on both DataType and RentType from the top. Only a 群租 page in
            // 合租 mode treats mianJi or allArea as usable area and reads building area from a
            // separate roomarea input. Every other case sends mianJi or allArea to
            // TryParseBuildArea.
            if (data.DataType == HouseDataType.群租)
            {
                if (data.RentData.RentType == RentType.合租)
                {
                    //使用面积
                    he = null;
                    if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out he) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allArea", out he))
                    {
                        value = he.GetAttributeString("value", "").Trim();
                        // float.TryParse writes straight into the UseArea field; text that does
                        // not parse, such as an empty value, sets it to 0.
                        float.TryParse(value, out data.UseArea);
                    }
                    //建筑面积
                    he = null;
                    if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                       TryGetHEByTagEnum.ByAttribute,
                       "input",
                       "checkname=\"roomarea\"",
                       ref he))
                    {
                        value = he.GetAttributeString("value", "").Trim();
                        WebInfoExtracter.PerDataExtracter.TryParseBuildArea(value, ref data);
                    }
                }
                else
                {
                    //使用面积
                    he = null;
                    if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out he) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allArea", out he))
                    {
                        value = he.GetAttributeString("value", "").Trim();
                        WebInfoExtracter.PerDataExtracter.TryParseBuildArea(value, ref data);
                    }
                }
            }
            else
            {
                //使用面积
                he = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out he) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allArea", out he))
                {
                    value = he.GetAttributeString("value", "").Trim();
                    WebInfoExtracter.PerDataExtracter.TryParseBuildArea(value, ref data);
                }
            }
            #endregion

            #region
            he = null;
            // The property select maps the selected option's value to a flag: 3 adds 公寓, 2 adds
            // 普通住宅, and any other value, including an empty one, adds 住宅楼. Flags are OR-ed in, so
            // flags already set on HouseExtType are kept.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "select",
                "\"property\"",
                ref he))
            {
                foreach (HtmlElement ho in he.GetElementsByTagName("option"))
                {
                    // Unlike the earlier selects, this is a substring check on the option markup.
                    // Any option whose HTML contains selected is taken, and only the first one.
                    if (WebInfoExtracter.FFHelper.ContainsString(ho.HTML, "selected"))
                    {
                        value = ho.GetAttributeString("value", "").Trim();
                        if (value == "3")
                        {
                            data.HouseExtType |= HouseExtType.公寓;
                        }
                        else if (value == "2")
                        {
                            data.HouseExtType |= HouseExtType.普通住宅;
                        }
                        else
                        {
                            data.HouseExtType |= HouseExtType.住宅楼;
                        }
                        break;
                    }
                }
            }
            #endregion

            #region
            he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "select",
                "\"propertyType\"",
                ref he))
            {
                foreach (HtmlElement ho in he.GetElementsByTagName("option"))
                {
                    if (WebInfoExtracter.FFHelper.ContainsString(ho.HTML, "selected"))
                    {
                        // Jyxz gets the option's raw Text, with no ClearHTML or Trim.
                        data.Jyxz = ho.Text;
                        break;
                    }
                }
            }

            #endregion

            #region
            he = null;
            // The age input is found either by checkname or by name; ParseHouseYear turns its
            // trimmed value into HouseAge.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByAttribute, "input", "checkname=\"age\"", ref he) || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "age", out he))
            {
                value = he.GetAttributeString("value", "").Trim();
                data.HouseAge = WebInfoExtracter.PerDataExtracter.ParseHouseYear(value);
            }
            List<HtmlElement> inputs = null;
            // The period radio group is found by inner HTML, and the first checked input decides.
            // Value 1 adds the 满五年 flag without touching IsOverFiveYear, 2 sets IsOverFiveYear
            // true, and anything else sets it false.
            if (ThreewebUtility.TryGetHtmlElementListByInnerHtml(context.HtmlDocument, "input", "period", out inputs))
            {
                foreach (HtmlElement ho in inputs)
                {
                    if (WebInfoExtracter.FFHelper.ContainsString(ho.HTML, "checked"))
                    {
                        string checkvalue = ho.GetAttributeString("value", "");
                        if (WebInfoExtracter.FFHelper.EqualsString(checkvalue, "1"))
                        {
                            data.HouseExtType |= HouseExtType.满五年;
                        }
                        else if (WebInfoExtracter.FFHelper.EqualsString(checkvalue, "2"))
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

            inputs = null;
            // In the unique group only value 1 has an effect, adding 满五唯一; any other checked value
            // just ends the loop.
            if (ThreewebUtility.TryGetHtmlElementListByInnerHtml(context.HtmlDocument, "input", "unique", out inputs))
            {
                foreach (HtmlElement ho in inputs)
                {
                    if (WebInfoExtracter.FFHelper.ContainsString(ho.HTML, "checked"))
                    {
                        string checkvalue = ho.GetAttributeString("value", "");
                        if (WebInfoExtracter.FFHelper.EqualsString(checkvalue, "1"))
                        {
                            data.HouseExtType |= HouseExtType.满五唯一;
                        }
                        break;
                    }
                }
            }
            HtmlElement ele = null;
            // The commission value is parsed to a float and stored as text in
            // RentData.Orientation. This round trip normalises it: 2.50 becomes 2.5, and an empty
            // or unparseable value becomes 0.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "name", "commissionauto", out ele) || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "commissionauto", out ele))
            {
                float comNisSion = 0;
                float.TryParse(ele.GetAttributeString("value", ""), out comNisSion);
                data.RentData.Orientation = comNisSion.ToString();
            }

            
            #endregion

            #region
            // Price comes from the totalPrice input if one is found, and only otherwise from
            // jiaGe; both go through TryParsePrice.
            he = null;
            //售价
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByChildren,
                "input",
                "totalPrice",
                ref he))
            {
                value = he.GetAttributeString("value", "").Trim();
                WebInfoExtracter.PerDataExtracter.TryParsePrice(value, ref data);
            }
            else if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "jiaGe", out he))
            {
                value = he.GetAttributeString("value", "").Trim();
                WebInfoExtracter.PerDataExtracter.TryParsePrice(value, ref data);
            }

            //付款方式
            he = null;
            // Payment is parsed from the text of the first option whose selected attribute equals
            // selected; with none selected, Payment is left as it was.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByAttribute,
                "select",
                "paymode",
                ref he))
            {
                foreach (HtmlElement option in he.GetElementsByTagName("option"))
                {
                    HtmlElement ho = option;
                    if (WebInfoExtracter.FFHelper.EqualsString(ho.GetAttributeString("selected", ""), "selected"))
                    {
                        data.RentData.Payment = HousePayment.Parse(ho.Text);
                        break;
                    }
                }
            }
            #endregion

            #region
            he = null;
            //标题
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out he))
            {
                data.Title = he.GetAttributeString("value", "").Trim();
            }
            // txt_1 to txt_4 each fill one text field with the trimmed text of the matching
            // textarea, and missing ones leave their field unchanged.
            he = null;
            //描述
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByChildren,
                "textarea",
                "txt_1",
                ref he))
            {
                data.Content = he.Text.Trim();
            }
            he = null;
            //业主形态
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByChildren,
                "textarea",
                "txt_2",
                ref he))
            {
                data.YeZhuXingTai = he.Text.Trim();
            }
            he = null;
            //小区配套
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByChildren,
                "textarea",
                "txt_3",
                ref he))
            {
                data.XiaoQuPeiTao = he.Text.Trim();
            }
            he = null;
            //服务介绍
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByChildren,
                "textarea",
                "txt_4",
                ref he))
            {
                data.FuWuJieShao = he.Text.Trim();
            }

            // This runs after txt_1, so when a describe textarea also exists, its text replaces
            // the Content set there.
            he = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                 TryGetHEByTagEnum.ByAttribute,
                "textarea",
                "describe",
                ref he))
            {
                data.Content = he.Text.Trim();
            }

            he = null;
            // Tags come from one of two span containers, standard first. Each inner span whose
            // text lacks 标签 is appended with a leading comma, so spans X and Y added to an empty
            // Traffic give ,X,Y. Traffic is appended to and never reset, so a second call on the
            // same data adds the tags again.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,
                TryGetHEByTagEnum.ByChildren,
                "span",
                "labels_label_standard",
                ref he) || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByChildren, "span", "labels_label_ajk", ref he))
            {
                foreach (HtmlElement node in he.GetElementsByTagName("span"))
                {
                    if (!WebInfoExtracter.FFHelper.ContainsString(node.Text, "标签"))
                    {
                        data.Traffic += "," + node.Text;
                    }
                }
            }
            #endregion


            #region
            string images = string.Empty;
            // Each images variable holds a JSON array between single quotes, and every element is
            // read as an object with a src key. Room pictures go to Images as 室内图, model pictures
            // to HouseTypeImages as 户型图, and outside pictures to AreaImages as 小区图. The lists are
            // appended to and never cleared. A snippet that does not decode to an array adds
            // nothing.
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out images))
            {
                ArrayList ht = JSON.JsonDecode(images) as ArrayList;
                if (ht != null)
                {
                    foreach (object node in ht)
                    {
                        object obj = node;
                        Hashtable img = obj as Hashtable;
                        string source = img["src"].ToString();
                        HouseImage item = new HouseImage();
                        item.Image = source;
                        item.ImageType = HouseImageEnum.室内图;
                        data.Images.Add(item);
                    }
                }
            }
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out images))
            {
                ArrayList ht = JSON.JsonDecode(images) as ArrayList;
                if (ht != null)
                {
                    foreach (object node in ht)
                    {
                        object obj = node;
                        Hashtable img = obj as Hashtable;
                        string source = img["src"].ToString();
                        HouseImage item = new HouseImage();
                        item.Image = source;
                        item.ImageType = HouseImageEnum.户型图;
                        data.HouseTypeImages.Add(item);
                    }
                }
            }
            if (WebInfoExtracter.FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out images))
            {
                ArrayList ht = JSON.JsonDecode(images) as ArrayList;
                if (ht != null)
                {
                    foreach (object node in ht)
                    {
                        object obj = node;
                        Hashtable img = obj as Hashtable;
                        string source = img["src"].ToString();
                        HouseImage item = new HouseImage();
                        item.Image = source;
                        item.ImageType = HouseImageEnum.小区图;
                        data.AreaImages.Add(item);
                    }
                }
            }
            #endregion


            #region
            // For 群租 pages, HouseHave is emptied and rebuilt. Every div whose class equals
            // publish-checkboxwrap-title is scanned, and the text of each label with checked in
            // its markup is added in page order. Other data types leave HouseHave untouched.
            if (data.DataType == HouseDataType.群租)
            {
                data.RentData.HouseHave.Clear();
                foreach (HtmlElement he2 in context.HtmlDocument.GetElementsByTagName("div"))
                {
                    if (WebInfoExtracter.FFHelper.EqualsString(he2.CssClass, "publish-checkboxwrap-title"))
                    {
                        foreach (HtmlElement he3 in he2.GetElementsByTagName("label"))
                        {
                            if (WebInfoExtracter.FFHelper.ContainsString(he3.HTML, "checked"))
                            {
                                data.RentData.HouseHave.Add(he3.Text);
                            }
                        }

                    }
                }
            }
            #endregion
        }
    }
}
