/*
 * Reads a house listing's edit form from the parsed page in a CollectContext and writes the values
 * into the HouseData passed by reference. Most values come from named input and select elements,
 * often by trying one name and then an alternative; for a select, the value is the text of the
 * option marked selected. Numeric pieces such as room counts and floors are joined into one string
 * first and then handed to PerDataExtracter parsers, which write into data themselves. Image lists
 * are cut out of inline script variables in the raw HTML and decoded as JSON. The steps run in a
 * fixed order, and a later step can overwrite a field set by an earlier one.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using HouseClient;
using System.Collections;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_EditHouse_Template1
    {
        /// <summary>
        /// A field is set only when its element is found, so anything absent leaves the value
        /// already in data. The caller must supply both HtmlDocument and Html, because the image
        /// steps search the raw Html text rather than the parsed document.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // Collects the divs whose class equals the two-class string exactly, in document
            // order. Their position matters: the first feeds AreaName and the second feeds Wymc
            // and CommName.
            List<HtmlElement> mapDivs = new List<HtmlElement>();
            foreach (HtmlElement divElement in context.HtmlDocument.GetElementsByTagName("div"))
            {
                if (FFHelper.EqualsString(divElement.CssClass, @"ui-form publish-auto-wrap"))
                {
                    mapDivs.Add(divElement);
                }
            }

            if (mapDivs.Count > 0)
            {
                HtmlElement htmlSpan = null;
                if (mapDivs[0].TryGetTopHtmlElement("span", ref htmlSpan))
                {
                    data.AreaName = FFHelper.ClearHTML(htmlSpan.Text);
                }
            }

            if (mapDivs.Count > 1)
            {
                HtmlElement htmlSpan = null;
                if (mapDivs[1].TryGetTopHtmlElement("span", ref htmlSpan))
                {
                    // The span text is split on '-' with empty pieces dropped, so "A-B" gives Wymc
                    // "A" and CommName "B"; any third piece is ignored.
                    List<string> infos = new List<string>(htmlSpan.Text.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries));
                    if (infos.Count > 0)
                    {
                        data.Wymc = infos[0];
                    }

                    if (infos.Count > 1)
                    {
                        data.CommName = infos[1];
                    }
                }
            }

            // This is a fallback only: the community58 input value is used when AreaName is still
            // empty after the div step.
            if (string.IsNullOrEmpty(data.AreaName))
            {
                HtmlElement divInput = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "community58", out divInput))
                {
                    data.AreaName = divInput.GetAttributeString("value", "").Trim();
                }
            }

            // This runs after the div step, so a selected zone58 option replaces the Wymc taken
            // from the second div. If no option is marked selected, Wymc keeps its earlier value.
            HtmlElement divSelect = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.NAME_EQUALS, "select", "zone58", ref divSelect))
            {
                foreach (HtmlElement option in divSelect.GetElementsByTagName("option"))
                {
                    if (FFHelper.EqualsString(option.GetAttributeString("selected", ""), "selected"))
                    {
                        string temp = option.Text;
                        data.Wymc = temp;
                        break;
                    }
                }
            }

            HtmlElement divTilte = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out divTilte))
            {
                data.Title = divTilte.GetAttributeString("value", "").Trim();
            }

            HtmlElement divDetail = null;
            // The price input is matched by an attribute containing totalPrice, not by exact name.
            // Its trimmed value is parsed into data by TryParsePrice.
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "input", "totalPrice", ref divDetail))
            {
                string temp = divDetail.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParsePrice(temp, ref data);
            }

            
            // Room, hall and bath counts are joined into one string for TryParseHouseType1, so
            // values 3, 2 and 1 give "3室2厅1卫". A missing input drops its part, so if only hall and
            // bath are found the string starts at "2厅".
            string buildType = string.Empty;

            // The || short-circuits, so the second name is looked up only when the first is
            // absent. The same pattern below lets either of two naming schemes match a field.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "shi", out divDetail)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "room", out divDetail))
            {
                buildType = divDetail.GetAttributeString("value", "").Trim() + "室";
            }

            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "ting", out divDetail)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "hall", out divDetail))
            {
                buildType +=  divDetail.GetAttributeString("value", "").Trim() + "厅";
            }

            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "wei", out divDetail)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "bathroom", out divDetail))
            {
                buildType += divDetail.GetAttributeString("value", "").Trim() + "卫";
            }
            PerDataExtracter.TryParseHouseType1(buildType, ref data);

            divSelect = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.NAME_EQUALS, "select", "housetype", ref divSelect))
            {
                foreach (HtmlElement option in divSelect.GetElementsByTagName("option"))
                {
                    if (FFHelper.EqualsString(option.GetAttributeString("selected", ""), "selected"))
                    {
                        string temp = option.Text;
                        // Only texts containing 住宅 or 别墅 map to a subtype, and the loop breaks
                        // only on such a match. A selected option with other text leaves SubType
                        // unchanged, and the loop goes on to any later selected option.
                        if (FFHelper.ContainsString(temp, "住宅"))
                        {
                            data.SubType = HouseDataSubType.ResidentialQuarters;
                            break;
                        }
                        else if (FFHelper.ContainsString(temp, "别墅"))
                        {
                            data.SubType = HouseDataSubType.VillaQuarters;
                            break;
                        }
                    }
                }
            }

            divSelect = null;
            // The selected decoration text, and the orientation text below, are stored after
            // ClearHTML, without any mapping to fixed values.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "zhuangXiuQingKuang", out divSelect)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "housefit", out divSelect))
            {
                foreach (HtmlElement option in divSelect.GetElementsByTagName("option"))
                {
                    if (FFHelper.EqualsString(option.GetAttributeString("selected", ""), "selected"))
                    {
                        data.FitmentType = FFHelper.ClearHTML(option.Text);
                        break;
                    }
                }
            }

            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "chaoXiang", out divSelect)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "houseorient", out divSelect))
            {
                foreach (HtmlElement option in divSelect.GetElementsByTagName("option"))
                {

                    if (FFHelper.EqualsString(option.GetAttributeString("selected", ""), "selected"))
                    {
                        data.HouseOri = FFHelper.ClearHTML(option.Text);
                        break;
                    }
                }
            }

            divDetail = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out divDetail)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allArea", out divDetail))
            {
                string temp = divDetail.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(temp, ref data);
            }

            // Floor and total floor become "current/total", so 5 and 18 give "5/18" for
            // TryParseHouseFloor. If only the total is found the string is just "18"; if only the
            // floor is found it ends in a bare "/".
            string floor = string.Empty;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "suoZaiLouCeng", out divDetail)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floor", out divDetail))
            {
                floor = divDetail.GetAttributeString("value", "").Trim() + "/";
            }

            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "zongLouCeng", out divDetail)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allFloor", out divDetail))
            {
                floor += divDetail.GetAttributeString("value", "").Trim();
            }
            PerDataExtracter.TryParseHouseFloor(floor, ref data);

            divDetail = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.NAME_EQUALS, "input", "checkname=\"age\"", ref divDetail)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "age", out divDetail))
            {
                string temp = divDetail.GetAttributeString("value", "").Trim();
                data.HouseAge = PerDataExtracter.ParseHouseYear(temp);
            }

            divDetail = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "span", "labels_label_standard", ref divDetail)
                || context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "span", "labels_label_ajk", ref divDetail))
            {
                // Each span inside the found element is appended to Traffic after a comma, except
                // spans whose text contains 标签. Starting from an empty Traffic, labels A and B
                // give ",A,B".
                foreach (HtmlElement label in divDetail.GetElementsByTagName("span"))
                {
                    if (FFHelper.ContainsString(label.Text, "标签"))
                        continue;

                    data.Traffic += "," + label.Text;
                }
            }

            divDetail = null;
            // The four textareas are matched by attribute contents txt_1 to txt_4. Their trimmed
            // text goes to Content, YeZhuXingTai, XiaoQuPeiTao and FuWuJieShao in that order.
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "textarea", "txt_1", ref divDetail))
            {
                data.Content = divDetail.Text.Trim();
            }

            divDetail = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "textarea", "txt_2", ref divDetail))
            {
                data.YeZhuXingTai = divDetail.Text.Trim();
            }

            divDetail = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "textarea", "txt_3", ref divDetail))
            {
                data.XiaoQuPeiTao = divDetail.Text.Trim();
            }

            divDetail = null;
            if (context.HtmlDocument.TryGetHtmlElement(TryGetHEByTagEnum.ATT_CONTAIN, "textarea", "txt_4", ref divDetail))
            {
                data.FuWuJieShao = divDetail.Text.Trim();
            }

            string strImageList = string.Empty;
            // The roomImages script variable holds a JSON array between the quote marks, and each
            // element's src becomes a LivingRoom image in Images. If decoding does not yield an
            // ArrayList, nothing is added.
            if (FFHelper.TrySubString1(context.Html, @"var roomImages = '", @"';", out strImageList))
            {
                ArrayList infoList = JSON.JsonDecode(strImageList) as ArrayList;
                if (infoList != null)
                {
                    foreach (var item in infoList)
                    {
                        var infoDic = item as Hashtable;
                        string image = infoDic["src"].ToString();
                        HouseImage tempImage = new HouseImage();
                        tempImage.Image = image;
                        tempImage.ImageType = HouseImageEnum.LivingRoom;
                        data.Images.Add(tempImage);
                    }
                }
            }

            // Decoded the same way, but the entries become HouseType images in HouseTypeImages.
            if (FFHelper.TrySubString1(context.Html, @"var modelImages = '", @"';", out strImageList))
            {
                ArrayList infoList = JSON.JsonDecode(strImageList) as ArrayList;
                if (infoList != null)
                {
                    foreach (var item in infoList)
                    {
                        var infoDic = item as Hashtable;
                        string image = infoDic["src"].ToString();
                        HouseImage tempImage = new HouseImage();
                        tempImage.Image = image;
                        tempImage.ImageType = HouseImageEnum.HouseType;
                        data.HouseTypeImages.Add(tempImage);
                    }
                }
            }

            // Outside images go to AreaImages, so each script variable feeds its own collection.
            if (FFHelper.TrySubString1(context.Html, @"var outsideImages = '", @"';", out strImageList))
            {
                ArrayList infoList = JSON.JsonDecode(strImageList) as ArrayList;
                if (infoList != null)
                {
                    foreach (var item in infoList)
                    {
                        var infoDic = item as Hashtable;
                        string image = infoDic["src"].ToString();
                        HouseImage tempImage = new HouseImage();
                        tempImage.Image = image;
                        tempImage.ImageType = HouseImageEnum.Outside;
                        data.AreaImages.Add(tempImage);
                    }
                }
            }
        }
    }
}
