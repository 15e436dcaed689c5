/*
 * Fills a HouseData record from a rental listing's edit form, reading both the parsed HTML
 * document and the raw HTML text held by the CollectContext. A single static method walks the form
 * in a fixed order: rent type, community and address, room layout, floor, property type, fitment,
 * orientation, included facilities, area, price, payment, title, description and three image
 * lists. Most fields come from the value attribute of a named input or from the selected option of
 * a select. The address block and the image lists are instead cut out of the raw HTML between text
 * markers. A field whose element is absent keeps whatever value it had on entry, and a later step
 * can overwrite a value set by an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 58同城模板2
    /// </summary>
    public class Threeweb_EditHouse_Template2
    {
        /// <summary>
        /// Runs every section in order on each call and writes its results only into data. The
        /// sections share no state except the scratch string str, which the layout, floor, area and
        /// price steps use.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            #region 租赁方式
            {
                List<Openlab.Utils.Html.HtmlElement> results = null;
                // Every input named rentType is visited, and each checked one sets the rent type,
                // so if several are checked the last one wins. With none checked, RentType keeps
                // its prior value.
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentType", out results))
                {
                    foreach (Openlab.Utils.Html.HtmlElement result in results)
                    {
                        if (FFHelper.EqualsString(result.GetAttributeString("checked", ""), "checked"))
                        {
                            string value = result.GetAttributeString("value", "");
                            // A checked value equal to "1" maps to Single, and any other checked
                            // value, including an empty one, maps to Group.
                            if (FFHelper.EqualsString(value, "1"))
                            {
                                data.RentData.RentType = RentType.Single;
                            }
                            else
                            {
                                data.RentData.RentType = RentType.Group;
                            }
                        }
                    }
                }
            }
            #endregion
            #region 地址信息
            {
                string ahstr = string.Empty;
                // The second marker is tried only when the first search fails, because ||
                // short-circuits. Both searches stop at the next "</div>".
                if (FFHelper.TrySubString1(context.Html, "安居客对应小区：", "</div>", out ahstr) || FFHelper.TrySubString1(context.Html, "58对应小区：", "</div>", out ahstr))
                {
                    string areaname = string.Empty;
                    // areaname is scratch text reused for three extractions from ahstr: the span
                    // text, the bracketed part and the text after the closing bracket.
                    if (FFHelper.TrySubString1(ahstr, "<span>", "<", out areaname))
                    {
                        data.AreaName = FFHelper.ClearHTML(areaname);
                    }
                    if (FFHelper.TrySubString1(ahstr, "[", "]", out areaname))
                    {
                        // The bracketed part is split on hyphens with empty pieces dropped. For
                        // example, "[A-B]" gives Wymc "A" and CommName "B", "[A]" sets only Wymc,
                        // and "[-B]" puts "B" into Wymc.
                        string[] ahs = areaname.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        if (ahs.Length > 0)
                        {
                            data.Wymc = ahs[0];
                        }
                        if (ahs.Length > 1)
                        {
                            data.CommName = ahs[1];
                        }
                    }
                    // The text after "]" up to the next "<" becomes Address once passed through
                    // ClearHTML.
                    if (FFHelper.TrySubString1(ahstr, "]", "<", out areaname))
                    {
                        data.Address = FFHelper.ClearHTML(areaname);
                    }
                }
                // The community58 input is read only when AreaName is still null or empty at this
                // point, whether the marker search failed or gave nothing.
                if (string.IsNullOrEmpty(data.AreaName))
                {
                    Openlab.Utils.Html.HtmlElement he = null;
                    if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "community58", out he))
                    {
                        data.AreaName = he.GetAttributeString("value", "").Trim();
                    }
                }
                //小区，物业名称
                {
                    Openlab.Utils.Html.HtmlElement he = null;
                    // This runs after the bracket split, so a selected option in zone58 overwrites
                    // the Wymc taken from the brackets. With no selected option, the bracket value
                    // stays.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ChildByParentTagAndId, "select", "zone58", ref he))
                    {
                        foreach (Openlab.Utils.Html.HtmlElement item in he.GetElementsByTagName("option"))
                        {
                            if (FFHelper.EqualsString(item.GetAttributeString("selected", ""), "selected"))
                            {
                                string temp = item.Text;
                                data.Wymc = temp;
                                break;
                            }
                        }
                    }
                }
                {
                    Openlab.Utils.Html.HtmlElement he = null;
                    // Follows the same order rule: a selected option in biz58 overwrites the
                    // CommName set from the brackets.
                    if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ChildByParentTagAndId, "select", "biz58", ref he))
                    {
                        foreach (Openlab.Utils.Html.HtmlElement item in he.GetElementsByTagName("option"))
                        {
                            if (FFHelper.EqualsString(item.GetAttributeString("selected", ""), "selected"))
                            {
                                string temp = item.Text;
                                data.CommName = temp;
                                break;
                            }
                        }
                    }
                }
            }
            #endregion
            #region 租赁信息
            // str is shared scratch text for the layout, floor, area and price steps. The layout
            // step appends to its empty start, and the later steps reset or reassign it before
            // use.
            string str = string.Empty;
            {
                Openlab.Utils.Html.HtmlElement temp = null;
                // The three inputs build a layout string for TryParseHouseType1. For example, room
                // 2, hall 1 and bathroom 1 give "2室1厅1卫". A missing input drops its part, so
                // without room the string starts at "1厅".
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "room", out temp))
                {
                    str = temp.GetAttributeString("value", "").Trim() + "室";
                }
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "hall", out temp))
                {
                    str += temp.GetAttributeString("value", "").Trim() + "厅";
                }
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "bathroom", out temp))
                {
                    str += temp.GetAttributeString("value", "").Trim() + "卫";
                }
                PerDataExtracter.TryParseHouseType1(str, ref data);
            }
            {
                str = string.Empty;
                Openlab.Utils.Html.HtmlElement htmltemp = null;
                // Builds "floor/allFloor" for TryParseHouseFloor, so floor 3 and allFloor 18 give
                // "3/18". Without the floor input the string is just "18" with no slash, and
                // without allFloor it ends in "/".
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floor", out htmltemp))
                {
                    str = htmltemp.GetAttributeString("value", "").Trim() + "/";
                }
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allFloor", out htmltemp))
                {
                    str += htmltemp.GetAttributeString("value", "").Trim();
                }
                PerDataExtracter.TryParseHouseFloor(str, ref data);
            }
            {
                Openlab.Utils.Html.HtmlElement he = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ChildByParentId, "select", "select-housetype", ref he))
                {
                    // Only selected options are examined. Text containing "住宅" sets fangwu and
                    // text containing "别墅" sets bieshu, while any other selected text leaves
                    // SubType unchanged.
                    foreach (Openlab.Utils.Html.HtmlElement item in he.GetElementsByTagName("option"))
                    {
                        if (FFHelper.EqualsString(item.GetAttributeString("selected", ""), "selected"))
                        {
                            string temp = item.Text;
                            if (FFHelper.ContainsString(temp, "住宅"))
                            {
                                data.SubType = HouseDataSubType.fangwu;
                                break;
                            }
                            else if (FFHelper.ContainsString(temp, "别墅"))
                            {
                                data.SubType = HouseDataSubType.bieshu;
                                break;
                            }
                        }
                    }
                }
            }
            {
                Openlab.Utils.Html.HtmlElement he = null;
                // Fitment here and orientation in the next block each take the first selected
                // option's text, passed through ClearHTML. Without a selected option, the field
                // keeps its prior value.
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "housefit", out he))
                {
                    foreach (Openlab.Utils.Html.HtmlElement item in he.GetElementsByTagName("option"))
                    {
                        if (FFHelper.EqualsString(item.GetAttributeString("selected", ""), "selected"))
                        {
                            data.FitmentType = FFHelper.ClearHTML(item.Text);
                            break;
                        }
                    }
                }
            }
            {
                Openlab.Utils.Html.HtmlElement he = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "exposure", out he))
                {
                    foreach (Openlab.Utils.Html.HtmlElement item in he.GetElementsByTagName("option"))
                    {
                        if (FFHelper.EqualsString(item.GetAttributeString("selected", ""), "selected"))
                        {
                            data.HouseOri = FFHelper.ClearHTML(item.Text);
                            break;
                        }
                    }
                }
            }
            {
                // HouseHave is emptied first, so it ends up holding only the facilities marked on
                // this page even if data already carried a list.
                data.RentData.HouseHave.Clear();
                Openlab.Utils.Html.HtmlElement he = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ChildByFirstClassContainsString, "div", "publish-checkboxwrap", ref he))
                {
                    foreach (Openlab.Utils.Html.HtmlElement lbe in he.GetElementsByTagName("label"))
                    {
                        // The test is a plain text search for the double-quoted word "checked"
                        // anywhere in the label's markup. When it matches, the label's trimmed
                        // text is stored as an included facility.
                        if (FFHelper.ContainsString(((Openlab.Utils.Html.HtmlNode)lbe).HTML, "\"checked\""))
                        {
                            data.RentData.HouseHave.Add(lbe.Text.Trim());
                        }
                    }
                }
            }
            {
                Openlab.Utils.Html.HtmlElement temp = null;
                // Area and price pass the trimmed value text unchanged, leaving number parsing to
                // PerDataExtracter. When the input is missing, no parse call is made for that
                // field.
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "roomarea", out temp))
                {
                    str = temp.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParseBuildArea(str, ref data);
                }
            }
            {
                Openlab.Utils.Html.HtmlElement temp = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentprice", out temp))
                {
                    str = temp.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParsePrice(str, ref data);
                }
            }
            {
                Openlab.Utils.Html.HtmlElement temp = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "paymode", out temp))
                {
                    foreach (Openlab.Utils.Html.HtmlElement item in temp.GetElementsByTagName("option"))
                    {
                        if (FFHelper.EqualsString(item.GetAttributeString("selected", ""), "selected"))
                        {
                            // The selected payment option's text goes to HousePayment.Parse, and
                            // the result replaces Payment.
                            data.RentData.Payment = HousePayment.Parse(item.Text);
                            break;
                        }
                    }
                }
            }
            #endregion
            #region 标题、内容
            {
                Openlab.Utils.Html.HtmlElement he = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out he))
                {
                    // The title input's trimmed value replaces Title only when the input exists.
                    data.Title = he.GetAttributeString("value", "").Trim();
                }
            }
            {
                Openlab.Utils.Html.HtmlElement he = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ChildByParentId, "textarea", "kdedit", ref he))
                {
                    // Content is the trimmed text of the textarea found through the
                    // ChildByParentId lookup with key "kdedit".
                    data.Content = he.Text.Trim();
                }
            }
            #endregion
            #region 图片
            {
                string imagetext = string.Empty;
                // Room images come from a JavaScript string literal in the raw HTML. The text
                // between "var roomImages = '" and "';" is decoded as JSON and must yield an
                // ArrayList, otherwise no image is added.
                if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out imagetext))
                {
                    System.Collections.ArrayList images = JSON.JsonDecode(imagetext) as System.Collections.ArrayList;
                    if (images != null)
                    {
                        foreach (object imageobj in images)
                        {
                            System.Collections.Hashtable imageht = imageobj as System.Collections.Hashtable;
                            // Each array entry is read as a Hashtable and its "src" value becomes
                            // the image address. Room images are typed Inside and are appended to
                            // Images without clearing what was already there.
                            string image = imageht["src"].ToString();
                            HouseImage hi = new HouseImage();
                            hi.Image = image;
                            hi.ImageType = HouseImageEnum.Inside;
                            data.Images.Add(hi);
                        }
                    }
                }
            }
            {
                string imagetext = string.Empty;
                // Uses the same pattern for modelImages, which are typed LayoutMap and appended to
                // HouseTypeImages.
                if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out imagetext))
                {
                    System.Collections.ArrayList images = JSON.JsonDecode(imagetext) as System.Collections.ArrayList;
                    if (images != null)
                    {
                        foreach (object imageobj in images)
                        {
                            System.Collections.Hashtable imageht = imageobj as System.Collections.Hashtable;
                            string image = imageht["src"].ToString();
                            HouseImage hi = new HouseImage();
                            hi.Image = image;
                            hi.ImageType = HouseImageEnum.LayoutMap;
                            data.HouseTypeImages.Add(hi);
                        }
                    }
                }
            }
            {
                string imagetext = string.Empty;
                // Uses the same pattern for outsideImages, which are typed Area and appended to
                // AreaImages.
                if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out imagetext))
                {
                    System.Collections.ArrayList images = JSON.JsonDecode(imagetext) as System.Collections.ArrayList;
                    if (images != null)
                    {
                        foreach (object imageobj in images)
                        {
                            System.Collections.Hashtable imageht = imageobj as System.Collections.Hashtable;
                            string image = imageht["src"].ToString();
                            HouseImage hi = new HouseImage();
                            hi.Image = image;
                            hi.ImageType = HouseImageEnum.Area;
                            data.AreaImages.Add(hi);
                        }
                    }
                }
            }
            #endregion
        }
    }
}
