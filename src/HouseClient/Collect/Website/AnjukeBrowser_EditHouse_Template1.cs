/*
 * Fills a HouseData record from a listing's edit form. It reads the area from the first form wrap,
 * district and community from the second, then the title, price, room counts, subtype, fitment,
 * orientation, area, floor and build year from named inputs and selects. Tags, four description
 * textareas and three JSON image lists embedded as script variables in the raw HTML follow. Most
 * fields accept two alternative element names, and each field is written only when its element is
 * found, so values already in data otherwise survive.
 */
using Openlab.Utils.Html;
using System;
using System.Collections;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;

namespace  HouseClient.Collect.Website
{
    /// <summary>
    /// 说明：安居客浏览器（编辑页面）模板1
    /// </summary>
    public class AnjukeBrowser_EditHouse_Template1
    {
        /// <summary>
        /// Uses both the parsed HtmlDocument and the raw Html string of context; data is updated in
        /// place field by field, and the image lists are appended to rather than replaced, so
        /// running this twice on the same data adds every image twice.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // The div's class must match the whole two-class string; the first such div holds the
            // area name and the second holds the district-community pair.
            List<HtmlElement> xiaoquElements = new List<HtmlElement>();
            foreach (HtmlElement div in context.HtmlDocument.GetElementsByTagName("div"))
            {
                if (FFHelper.EqualsString(div.CssClass, "ui-form publish-auto-wrap"))
                {
                    xiaoquElements.Add(div);
                }
            }
            if (xiaoquElements.Count > 0)
            {
                HtmlElement span = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(xiaoquElements[0], "span", ref span))
                {
                    data.AreaName = FFHelper.ClearHTML(span.Text);
                }
            }
            if (xiaoquElements.Count > 1)
            {
                HtmlElement span = null;
                if (OpenlabHtmlHelper.TryGetTopHtmlElement(xiaoquElements[1], "span", ref span))
                {
                    // Empty pieces are dropped and nothing is trimmed, so "A--B" gives district
                    // "A" and community "B", while "A - B" keeps the spaces as "A " and " B".
                    string[] arrs = span.Text.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> list = new List<string>(arrs);
                    if (list.Count > 0)
                    {
                        data.Wymc = list[0];
                    }
                    if (list.Count > 1)
                    {
                        data.CommName = list[1];
                    }
                }
            }
            // input is reused for every lookup below; each out call reassigns it, and it is only
            // read inside a branch whose lookup succeeded.
            HtmlElement input = null;
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"input","title", out input))
            {
                data.Title = input.GetAttributeString("value", "").Trim();
            }
            input = null;
            // The price text goes to the shared parser unchanged, so any unit handling is left to
            // TryParsePrice.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "totalPrice", ref input))
            {
                string 租金 = input.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParsePrice(租金, ref data);
            }
            // The layout string is assembled from separate count fields, e.g. shi=2, ting=1, wei=1
            // gives "2室1厅1卫"; a missing field just drops its part, so without shi the string
            // starts at "1厅".
            string 户型 = string.Empty;
            input = null;
            // Each pair of names is tried left to right and the first one found wins; the same
            // pattern repeats for hall and bathroom.
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "shi", out input) || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"input","room",out input))
            {
                户型 = input.GetAttributeString("value", "").Trim() + "室";
            }
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "ting", out input) || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "hall", out input))
            {
                户型 += input.GetAttributeString("value", "").Trim() + "厅";
            }
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "wei",out input) || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"input","bathroom",out input))
            {
                户型 += input.GetAttributeString("value", "").Trim() + "卫";
            }
            PerDataExtracter.TryParseHouseType1(户型, ref data);
            HtmlElement select = null;
            // Only the option whose selected attribute equals "selected" counts; if its text names
            // neither residential nor villa the loop keeps going, and SubType is left unchanged
            // when nothing matches.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "select", "housetype", ref select))
            {
                foreach (HtmlElement option in select.GetElementsByTagName("option"))
                {
                    HtmlElement temp = option;
                    if (FFHelper.EqualsString(temp.GetAttributeString("selected", ""), "selected"))
                    {
                        string ss = temp.Text;
                        if (FFHelper.ContainsString(ss, "住宅"))
                        {
                            data.SubType = HouseDataSubType.ZhuZhai;
                            break;
                        }
                        if (FFHelper.ContainsString(ss, "别墅"))
                        {
                            data.SubType = HouseDataSubType.BieShu;
                            break;
                        }
                    }
                }

            }
            // Fitment and orientation both take the selected option's text with HTML stripped,
            // stopping at the first selected option.
            select = null;
            //装修情况
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "zhuangXiuQingKuang", out select) 
                || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"select","housefit",out select))
            {
                foreach (HtmlElement option in select.GetElementsByTagName("option"))
                {
                    HtmlElement temp = option;
                    if (FFHelper.EqualsString(temp.GetAttributeString("selected", ""), "selected"))
                    {
                        data.FitmentType = FFHelper.ClearHTML(option.Text);
                        break;
                    }
                }
            }
            //朝向
            select = null;

            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "chaoXiang", out select) 
                || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"select","houseorient",out select))
            {
                foreach (HtmlElement option in select.GetElementsByTagName("option"))
                {
                    HtmlElement temp = option;
                    if (FFHelper.EqualsString(temp.GetAttributeString("selected", ""), "selected"))
                    {
                        data.HouseOri = FFHelper.ClearHTML(option.Text);
                        break;
                    }
                }
            }
            input = null;
                      

            // Area text is handed raw to TryParseBuildArea, which fills the parsed value into
            // data.
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi",out input) || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"input","allArea",out input))
            {
                string 出租面积 = input.GetAttributeString("value", "").Trim();

                PerDataExtracter.TryParseBuildArea(出租面积, ref data);
            }
            // Floor and total floor are joined as "current/total", e.g. 5 and 18 give "5/18"; with
            // only the total present the string is just "18", with only the floor it is "5/".
            string 楼层 = string.Empty;
           
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "suoZaiLouCeng", out input) || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"input","floor",out input))
            {
                楼层 = input.GetAttributeString("value", "").Trim() + "/";
            }
            if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "zongLouCeng", out input) || AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument,"input","allFloor",out input))
            {
                楼层 += input.GetAttributeString("value", "").Trim();
            }
            PerDataExtracter.TryParseHouseFloor(楼层, ref data);
           
            // The first lookup passes the literal text checkname="age" as the name to match, and
            // the fallback looks for an input named age; the value is converted by ParseHouseYear.
            input = null;
            /*房屋年代*/
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "checkname=\"age\"", ref input) ||
                AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "age", out input))
            {
                string 年代 = input.GetAttributeString("value", "").Trim();
                data.HouseAge = PerDataExtracter.ParseHouseYear(年代);
            }
            input = null;
            // The tag container is searched under three class names in order, and its spans are
            // read as individual tags.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "div", "infor-tag", ref input) || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "span", "labels_label_standard", ref input) || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ClassName, "span", "labels_label_ajk", ref input))
            {
                // A span whose text contains the heading word 标签 is skipped; every other tag is
                // appended to Traffic with a leading comma, so tags "a" and "b" on an empty
                // Traffic give ",a,b".
                foreach (HtmlElement span in input.GetElementsByTagName("span"))
                {
                    var temp = span;
                    if (FFHelper.ContainsString(temp.Text, "标签"))
                    {
                        continue;
                    }
                    data.Traffic += "," + temp.Text;
                }
            }
            input = null;
            // The four textareas txt_1 to txt_4 map in order to Content, YeZhuXingTai,
            // XiaoQuPeiTao and FuWuJieShao, each trimmed.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "textarea", "txt_1", ref input))
            {
                data.Content = input.Text.Trim();
            }
            input = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "textarea", "txt_2", ref input))
            {
                data.YeZhuXingTai = input.Text.Trim();
            }
            input = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "textarea", "txt_3", ref input))
            {
                data.XiaoQuPeiTao = input.Text.Trim();
            }
            input = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "textarea", "txt_4", ref input))
            {
                data.FuWuJieShao = input.Text.Trim();
            }
            string ss2 = string.Empty;
            // The JSON array is cut from the raw HTML between the script assignment and its
            // closing quote; if the cut fails or the decode is not an ArrayList, that image group
            // is skipped.
            if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out ss2))
            {
                ArrayList arraylist = JSON.JsonDecode(ss2) as ArrayList;
                if (arraylist != null)
                {
                    foreach (object modelImage in arraylist)
                    {
                        object obj = modelImage;
                        // Each array element is expected to decode to a Hashtable carrying a src
                        // key; the src string is stored as-is as an indoor image.
                        Hashtable hashtable = obj as Hashtable;
                        string src = hashtable["src"].ToString();
                        HouseImage image = new HouseImage();
                        image.Image = src;
                        image.ImageType = HouseImageEnum.室内图;
                        data.Images.Add(image);
                    }
                }
            }
            // Same extraction as above, for the floor-plan images; ss2 is overwritten by each
            // TrySubString1 call.
            if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out ss2))
            {
                ArrayList arraylist = JSON.JsonDecode(ss2) as ArrayList;
                if (arraylist != null)
                {
                    foreach (object modelImage in arraylist)
                    {
                        object obj = modelImage;
                        Hashtable hashtable = obj as Hashtable;
                        string src = hashtable["src"].ToString();
                        HouseImage image = new HouseImage();
                        image.Image = src;
                        image.ImageType = HouseImageEnum.户型图;
                        data.HouseTypeImages.Add(image);
                    }
                }
            }
            // Same extraction again for the community images, which go to AreaImages.
            if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out ss2))
            {
                ArrayList arraylist = JSON.JsonDecode(ss2) as ArrayList;
                if (arraylist != null)
                {
                    foreach (object modelImage in arraylist)
                    {
                        object obj = modelImage;
                        Hashtable hashtable = obj as Hashtable;
                        string src = hashtable["src"].ToString();
                        HouseImage image = new HouseImage();
                        image.Image = src;
                        image.ImageType = HouseImageEnum.小区图;
                        data.AreaImages.Add(image);
                    }
                }
            }
        }
    }
}
