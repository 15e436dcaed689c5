/*
 * Fills a HouseData record from a rental-listing edit form by reading the values the form
 * currently holds. One static method walks the form section by section. Inputs and selects are
 * found in the parsed context.HtmlDocument, while the community block and the image lists are cut
 * from the raw context.Html string. Room, hall, bathroom and floor values are joined into one text
 * before PerDataExtracter parses them, and area and price go to the same helper. Later sections
 * can overwrite earlier ones, so their order matters: the selected zone replaces any Wymc taken
 * from the community block.
 */
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Holds no state, so each call works only on its arguments.
    /// </summary>
    public class TC58Browser_EditHouse_Template2
    {
        /// <summary>
        /// A field whose element or marker is not found keeps its previous value, except
        /// RentData.HouseHave, which is cleared before the facilities are read. data is passed by
        /// ref and handed on to the PerDataExtracter helpers.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            List<HtmlElement> HeInputInfo = null;
            // rentType is a radio group, and only a checked item sets RentType. The value "1" maps
            // to 整租 and any other checked value to 合租. If none is checked, RentType is left as it
            // was; the loop has no break, so the last checked item wins.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentType", out HeInputInfo))
            {
                foreach (var item in HeInputInfo)
                {
                    if (FFHelper.EqualsString(item.GetAttributeString("checked", ""), "checked"))
                    {
                        string value = item.GetAttributeString("value", "");
                        if (FFHelper.EqualsString(value, "1"))
                        {
                            data.RentData.RentType = RentType.整租;
                        }
                        else
                        {
                            data.RentData.RentType = RentType.合租;
                        }
                    }
                }
            }

            //小区等
            string CheckCommInfo = string.Empty;
            // The community block runs from its label to the closing div, and three parts are
            // taken from it. The span text becomes AreaName, the bracketed part gives Wymc and
            // CommName, and the text after the closing bracket up to the next tag becomes Address.
            if (FFHelper.TrySubString1(context.Html, "安居客对应小区：", "</div>", out CheckCommInfo))
            {
                string CommInfo = string.Empty;
                if (FFHelper.TrySubString1(CheckCommInfo, "<span>", "<", out CommInfo))
                {
                    data.AreaName = FFHelper.ClearHTML(CommInfo);
                }
                if (FFHelper.TrySubString1(CheckCommInfo, "[", "]", out CommInfo))
                {
                    // Empty pieces are dropped. "A-B" gives Wymc A and CommName B, "A" sets only
                    // Wymc, and "A--B" still gives two pieces.
                    string[] CommInfos = CommInfo.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    if (CommInfos.Length > 0)
                    {
                        data.Wymc = CommInfos[0];
                    }
                    if (CommInfos.Length > 1)
                    {
                        data.CommName = CommInfos[1];
                    }
                }
                if (FFHelper.TrySubString1(CheckCommInfo, "]", "<", out CommInfo))
                {
                    data.Address = FFHelper.ClearHTML(CommInfo);
                }
            }
            // The community58 input is used only when the block above supplied no AreaName.
            if (string.IsNullOrEmpty(data.AreaName))
            {
                HtmlElement Comm = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "community58", out Comm))
                {
                    data.AreaName = Comm.GetAttributeString("value", "").Trim();
                }
            }

            //商圈//选择的商圈//安居客已填写地区信息
            HtmlElement ZoneList = null;
            // The first selected option of zone58 replaces Wymc, even one set from the community
            // block. If no option is selected, Wymc is left unchanged.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByElementAndName, "select", "zone58", ref ZoneList))
            {
                List<HtmlElement> xOPTIONList = ZoneList.GetElementsByTagName("option");
                foreach (HtmlElement item in xOPTIONList)
                {
                    HtmlElement OPTION = item;
                    if (FFHelper.EqualsString(OPTION.GetAttributeString("selected", ""), "selected"))
                    {
                        string Value = OPTION.Text;
                        data.Wymc = Value;
                        break;
                    }
                }
            }

            //房屋布局
            string HouseType = string.Empty;
            // ROOMS is reused as the out target for each input lookup in this section and the
            // floor section. A missing input drops its part: room 2, hall 1 and bathroom 1 give
            // "2室1厅1卫", and with no hall input the text is "2室1卫".
            HtmlElement ROOMS = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "room", out ROOMS))
            {
                HouseType = ROOMS.GetAttributeString("value", "").Trim() + "室";
            }
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "hall", out ROOMS))
            {
                HouseType += ROOMS.GetAttributeString("value", "").Trim() + "厅";
            }
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "bathroom", out ROOMS))
            {
                HouseType += ROOMS.GetAttributeString("value", "").Trim() + "卫";
            }
            // Called even when HouseType is empty; parsing is left entirely to the shared
            // extracter.
            PerDataExtracter.TryParseHouseType1(HouseType, ref data);


            //楼层
            string Floor = string.Empty;
            // Builds "floor/allFloor", so 5 and 18 give "5/18". Without a floor input the text is
            // just "18", and without allFloor it ends in a slash.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floor", out ROOMS))
            {
                Floor = ROOMS.GetAttributeString("value", "").Trim() + "/";
            }
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allFloor", out ROOMS))
            {
                Floor += ROOMS.GetAttributeString("value", "").Trim();
            }
            PerDataExtracter.TryParseHouseFloor(Floor, ref data);

            //物业类型
            HtmlElement HousePropertyType = null;
            // This select is matched by a class fragment, not a name. For a selected option, text
            // containing 住宅 sets 住宅 and text containing 别墅 sets 另墅. Any other text leaves SubType
            // unchanged, and the loop keeps looking.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByElementAndClassContains, "select", "select-housetype", ref HousePropertyType))
            {
                List<HtmlElement> xOPTIONList = HousePropertyType.GetElementsByTagName("option");
                foreach (HtmlElement item in xOPTIONList)
                {
                    HtmlElement OPTION = item;
                    if (FFHelper.EqualsString(OPTION.GetAttributeString("selected", ""), "selected"))
                    {
                        string Value = OPTION.Text;
                        if (FFHelper.ContainsString(Value, "住宅"))
                        {
                            data.SubType = HouseDataSubType.住宅;
                            break;
                        }
                        else if (FFHelper.ContainsString(Value, "别墅"))
                        {
                            data.SubType = HouseDataSubType.另墅;
                            break;
                        }
                    }
                }
            }

            //装修
            HtmlElement Fitment = null;
            // Fitment and orientation follow the same pattern: the text of the first selected
            // option, with markup removed, becomes the field.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "housefit", out Fitment))
            {
                List<HtmlElement> xOPTIONList = Fitment.GetElementsByTagName("option");
                foreach (HtmlElement item in xOPTIONList)
                {
                    HtmlElement OPTION = item;
                    if (FFHelper.EqualsString(OPTION.GetAttributeString("selected", ""), "selected"))
                    {
                        data.FitmentType = FFHelper.ClearHTML(OPTION.Text);
                        break;
                    }
                }
            }

            //朝向
            HtmlElement Exposure = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "exposure", out Exposure))
            {
                List<HtmlElement> xOPTIONList = Exposure.GetElementsByTagName("option");
                foreach (HtmlElement item in xOPTIONList)
                {
                    HtmlElement OPTION = item;
                    if (FFHelper.EqualsString(OPTION.GetAttributeString("selected", ""), "selected"))
                    {
                        data.HouseOri = FFHelper.ClearHTML(OPTION.Text);
                        break;
                    }
                }
            }
            //配套
            data.RentData.HouseHave.Clear();
            HtmlElement RoomPeiZhi = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByElementAndClass, "div", "publish-checkboxwrap", ref RoomPeiZhi))
            {
                List<HtmlElement> Checked = RoomPeiZhi.GetElementsByTagName("label");
                foreach (var item in Checked)
                {
                    // A label counts as checked when its inner HTML contains the quoted word
                    // "checked"; its trimmed text is then stored.
                    if (FFHelper.ContainsString(item.HTML, "\"checked\""))
                    {
                        data.RentData.HouseHave.Add(item.Text.Trim());
                    }
                }
            }

            //租住面积
            HtmlElement RentArea = null;
            // Area and rent are passed raw, and the extracter decides how to read them.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "roomarea", out RentArea))
            {
                string Area = RentArea.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(Area, ref data);
            }

            //租金
            HtmlElement RentPrice = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentprice", out RentPrice))
            {
                string Rent = RentPrice.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParsePrice(Rent, ref data);
            }

            //押金/付款方式
            HtmlElement HousePay = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "paymode", out HousePay))
            {
                List<HtmlElement> xOPTIONList = HousePay.GetElementsByTagName("option");
                foreach (HtmlElement item in xOPTIONList)
                {
                    HtmlElement OPTION = item;
                    if (FFHelper.EqualsString(OPTION.GetAttributeString("selected", ""), "selected"))
                    {
                        // HousePayment.Parse turns the selected option's text into the payment
                        // setting.
                        data.RentData.Payment = HousePayment.Parse(OPTION.Text);
                        break;
                    }
                }
            }

            //标题
            HtmlElement Title = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out Title))
            {
                data.Title = Title.GetAttributeString("value", "").Trim();
            }

            //描述
            HtmlElement Content = null;
            // Found by a class fragment on the textarea; the text is trimmed.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByElementAndClassContains, "textarea", "kdedit", ref Content))
            {
                data.Content = Content.Text.Trim();
            }

            //图片
            string JSON_PicInfo = string.Empty;
            // Each image list is a JSON array embedded in a script variable between single quotes,
            // and each element's src value becomes one HouseImage. Room images are appended to
            // Images as DisplayArea. Text that does not decode to an array is skipped.
            if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out JSON_PicInfo))
            {
                var HashresList = JSON.JsonDecode(JSON_PicInfo) as ArrayList;
                if (HashresList != null)
                {
                    foreach (var item in HashresList)
                    {
                        var Minitem = item;
                        var Hashres = Minitem as Hashtable;
                        string Value = Hashres["src"].ToString();
                        HouseImage Image = new HouseImage();
                        Image.Image = Value;
                        Image.ImageType = HouseImageEnum.DisplayArea;

                        data.Images.Add(Image);
                    }
                }
            }
            // Same steps as for room images, but the entries are tagged HuXingTu and added to
            // HouseTypeImages.
            if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out JSON_PicInfo))
            {
                var HashresList = JSON.JsonDecode(JSON_PicInfo) as ArrayList;
                if (HashresList != null)
                {
                    foreach (var item in HashresList)
                    {
                        var Minitem = item;
                        var Hashres = Minitem as Hashtable;
                        string Value = Hashres["src"].ToString();
                        HouseImage Image = new HouseImage();
                        Image.Image = Value;
                        Image.ImageType = HouseImageEnum.HuXingTu;

                        data.HouseTypeImages.Add(Image);
                    }
                }
            }
            // Same steps again, with the entries tagged WaiJing and added to AreaImages.
            if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out JSON_PicInfo))
            {
                var HashresList = JSON.JsonDecode(JSON_PicInfo) as ArrayList;
                if (HashresList != null)
                {
                    foreach (var item in HashresList)
                    {
                        var Minitem = item;
                        var Hashres = Minitem as Hashtable;
                        string Value = Hashres["src"].ToString();
                        HouseImage Image = new HouseImage();
                        Image.Image = Value;
                        Image.ImageType = HouseImageEnum.WaiJing;

                        data.AreaImages.Add(Image);
                    }
                }
            }
        }
    }
}
