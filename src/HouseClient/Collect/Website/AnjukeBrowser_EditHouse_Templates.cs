/*
 * Reads a fetched listing page held in a CollectContext and fills a HouseData record, using three
 * independent extractors that each expose a static GetDetailResult(context, ref data). Two of them
 * read a publishing edit form: they find inputs, selects and checkbox labels in
 * context.HtmlDocument, take value attributes or the selected option's text, and either assign
 * fields directly or pass strings to PerDataExtracter parsers. Their photo lists come from JSON
 * arrays embedded as script variables in the raw context.Html. The third reads a view-data JSON
 * block from the raw page, where many values are short keys into an argument list parsed from the
 * same page; GetValue and GetFloatValue resolve those keys. All three assign into data's nested
 * objects and lists and do not create them, so callers pass a prepared HouseData together with a
 * context whose Html and HtmlDocument describe the same page.
 */
namespace HouseClient.Collect.Website
{
    using HouseClient.WebInfoExtracter;
    using HouseClient;
    using Openlab.Utils.Html;
    using System;
    using System.Collections.Generic;
using System.Collections;
using System.Linq;

        /// <summary>
        /// Extractor for a shop listing edit form: fills sale or rent type, operating state,
        /// industry, floors, dimensions, facilities, name, price, text and the three photo lists,
        /// writing shop-specific values into data.ShopData.
        /// </summary>
        public class AnjukeBrowser_EditHouse_Template3
        {
            /// <summary>
            /// Each block finds its own element and does nothing when that element is absent, so a
            /// missing field leaves whatever data already held. The only block that depends on
            /// order is the floor block, where one string is built from three inputs before a
            /// single parse.
            /// </summary>
            public static void GetDetailResult(CollectContext context, ref HouseData data)
            {
                HtmlElement dlDataType = null;
                // Any text containing 出售 in the matched div sets Sell; any other text, empty text
                // included, sets Rent. If the div is not found, DataType keeps its earlier value.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagNameAndPartID, "div", "fieldTypeMod", ref dlDataType))
                {
                    if (FFHelper.ContainsString(dlDataType.Text, "出售"))
                    {//出售
                        data.DataType = HouseDataType.Sell;
                    }
                    else
                    {//出租
                        data.DataType = HouseDataType.Rent;
                    }
                }

                HtmlElement opStateType = null;
                // The data-state attribute falls back to "" when missing, so only an explicit "1"
                // gives the operating state; every other value, including a missing attribute,
                // gives the vacant state.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagNameAndPartID,"div", "current_status", ref opStateType))
                {
                    var stateType= opStateType.GetAttributeString("data-state", "");
                    if (FFHelper.EqualsString(stateType, "1"))
                    {
                        data.ShopData.State = "经营中";
                    }
                    else
                    {
                        data.ShopData.State = "空置中";
                    }
                }

                #region 填充商铺基本数据
                HtmlElement stindustrytype = null;
                // The first option whose selected attribute equals "selected" wins and the loop
                // stops there. When no option is marked, ShopIndustry is left unchanged.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "industrytype", out stindustrytype))
                {
                    foreach (HtmlElement he in stindustrytype.GetElementsByTagName("option"))
                    {
                        var istindustrytype = he;
                        if (FFHelper.EqualsString(istindustrytype.GetAttributeString("selected", ""), "selected"))
                        {
                            data.ShopData.ShopIndustry = istindustrytype.Text;
                            break;
                        }
                    }
                }
                HtmlElement stindustry = null;
                // Same selected-option scan as the block above, here for the second industry
                // select, written to ShopIndustry1.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "industry", out stindustry))
                {
                    foreach (HtmlElement he in stindustry.GetElementsByTagName("option"))
                    {
                        var istindustrytype = he;
                        if (FFHelper.EqualsString(istindustrytype.GetAttributeString("selected", ""), "selected"))
                        {
                            data.ShopData.ShopIndustry1 = istindustrytype.Text;
                            break;
                        }
                    }
                }
                // Builds a "start/end-or-total" text for TryParseHouseFloor. For example,
                // startFloor "3", an empty endFloor and totalFloor "12" give "3/12". When
                // startFloor is absent, no slash is added and only the later values reach the
                // parser.
                string floor = string.Empty;
                HtmlElement startFloorEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "startFloor", out startFloorEl))
                {
                    floor = startFloorEl.GetAttributeString("value", "").Trim() + "/";
                }
                HtmlElement endFloor1El = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "endFloor", out endFloor1El))
                {
                    floor += endFloor1El.GetAttributeString("value", "").Trim() ;
                }
                HtmlElement endFloor2El = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "totalFloor", out endFloor2El))
                {
                    floor += endFloor2El.GetAttributeString("value", "").Trim();
                }
                PerDataExtracter.TryParseHouseFloor(floor, ref data);
                HtmlElement roomareaEl = null;
                // The area text is trimmed before TryParseBuildArea, which receives data by ref
                // and sets the area from the string itself.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "roomarea", out roomareaEl))
                {
                    var buildArea = roomareaEl.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParseBuildArea(buildArea,ref data);
                }
                HtmlElement faceWidthEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "faceWidth", out faceWidthEl))
                {
                    var tempstr = faceWidthEl.GetAttributeString("value", "").Trim();
                    // float.TryParse writes 0 to its out argument when parsing fails, so an empty
                    // or non-numeric faceWidth resets Width to 0 instead of keeping an earlier
                    // value. The same holds for Height and Deep below.
                    float.TryParse(tempstr, out data.ShopData.Width);
                }

                HtmlElement floorHighEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floorHigh", out floorHighEl))
                {
                    var tempstr = floorHighEl.GetAttributeString("value", "").Trim();
                    float.TryParse(tempstr, out data.ShopData.Height);
                }

                HtmlElement spatialDepthEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "spatialDepth", out spatialDepthEl))
                {
                    var tempstr = spatialDepthEl.GetAttributeString("value", "").Trim();
                    float.TryParse(tempstr, out data.ShopData.Deep);
                }
                #endregion

                #region 基础服务设施
                // The list is emptied before refilling, so running the extractor twice on the same
                // data does not duplicate facility entries.
                data.ShopData.BaseService.Clear();
                HtmlElement attchDivEl = null;
                // A label counts as ticked when its HTML contains the quoted text "checked", which
                // a checked="checked" attribute on the inner checkbox supplies. Its trimmed text
                // is what gets stored.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByPartID,"div", "publish-checkboxwrap width85", ref attchDivEl))
                {
                    foreach (HtmlElement el in attchDivEl.GetElementsByTagName("label"))
                    {
                        if (FFHelper.ContainsString(el.HTML, "\"checked\""))
                        {
                            data.ShopData.BaseService.Add(el.Text.Trim());
                        }
                    }
                }
                #endregion
                #region 安居客对应小区
                string communityHtml = string.Empty;
                // The text that follows the shop-name label, up to the next '<', has its tags
                // removed and becomes AreaName.
                if (FFHelper.TrySubString1(context.Html, "安居客商铺名称：", 3, "<", out communityHtml))
                {
                    data.AreaName = FFHelper.ClearHTML(communityHtml);
                }
                #endregion

                #region 发布信息
                HtmlElement priceEl = null;
                // The sale price input is trimmed and parsed by TryParsePrice, which sets the
                // price on data from the text.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "salePrice_group_c", out priceEl))
                {
                    var price = priceEl.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParsePrice(price, ref data);
                }
                HtmlElement titleEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out titleEl))
                {
                    data.Title = titleEl.GetAttributeString("value", "").Trim();
                }
                HtmlElement content = null;
                // The description comes from a textarea matched by tag name and the id fragment
                // "kdedit". Its text is trimmed before it is stored.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagNameAndPartID, "textarea", "kdedit", ref content))
                {
                    data.Content = content.Text.Trim();
                }
                #endregion
                #region 图片
                string imageJson = string.Empty;
                // Each script variable holds a JSON array inside single quotes, and every element
                // is read as an object with a "src" entry. The three arrays feed Images,
                // HouseTypeImages and AreaImages with the matching image type. Entries are
                // appended to the existing lists, not replaced.
                if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out imageJson))
                {
                    ArrayList vImageList = JSON.JsonDecode(imageJson) as ArrayList;
                    if (vImageList != null)
                    {
                        foreach (var item in vImageList)
                        {
                            var vItem = item;
                            Hashtable hItem = vItem as Hashtable;
                            string img = hItem["src"].ToString();
                            HouseImage image = new HouseImage();
                            image.Image = img;
                            image.ImageType = HouseImageEnum.Image;
                            data.Images.Add(image);
                        }
                    }
                }
                if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out imageJson))
                {
                    ArrayList vImageList = JSON.JsonDecode(imageJson) as ArrayList;
                    if (vImageList != null)
                    {
                        foreach (var item in vImageList)
                        {
                            var vItem = item;
                            Hashtable hItem = vItem as Hashtable;
                            string img = hItem["src"].ToString();
                            HouseImage image = new HouseImage();
                            image.Image = img;
                            image.ImageType = HouseImageEnum.HuxingImage;
                            data.HouseTypeImages.Add(image);
                        }
                    }
                }
                if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out imageJson))
                {
                    ArrayList vImageList = JSON.JsonDecode(imageJson) as ArrayList;
                    if (vImageList != null)
                    {
                        foreach (var item in vImageList)
                        {
                            var vItem = item;
                            Hashtable hItem = vItem as Hashtable;
                            string img = hItem["src"].ToString();
                            HouseImage image = new HouseImage();
                            image.Image = img;
                            image.ImageType = HouseImageEnum.ShequImage;
                            data.AreaImages.Add(image);
                        }
                    }
                }
                #endregion
            }



        }
            /// <summary>
            /// 普通住宅出租支持
            /// </summary>
            public class AnjukeBrowser_EditHouse_Template2
        {
            /// <summary>
            /// Extractor for a residential rent edit form. It follows the same element-by-element
            /// pattern as the shop template, but targets RentData, the room layout, floor and total
            /// floor, property subtype, fitment, orientation, equipment and payment. It ends with
            /// the same three embedded image arrays.
            /// </summary>
            public static void GetDetailResult(CollectContext context, ref HouseData data)
            {
                //出租-整租合租
                List<HtmlElement> divEls = null;
                // The rentType radios are collected as a list. Every checked one is examined in
                // turn, so the last checked radio decides: value "1" gives Share, and anything
                // else gives Whole.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentType", out divEls))
                {
                    foreach (HtmlElement el in divEls)
                    {
                        if (FFHelper.EqualsString(el.GetAttributeString("checked", ""), "checked"))
                        {
                            var tempstr =  el.GetAttributeString("value", "");
                            if (FFHelper.EqualsString(tempstr, "1"))
                            {//合租
                                data.RentData.RentType = RentType.Share;
                            }
                            else
                            {//整租
                                data.RentData.RentType = RentType.Whole;
                            }
                        }
                    }
                }
                #region 安居客对应小区
                string communityHtml = string.Empty;
                // The block after the community label, up to the closing div, carries three parts.
                // The span text is the community name, the bracketed text holds two names
                // separated by '-', and the text after ']' up to '<' is the address.
                if (FFHelper.TrySubString1(context.Html, "安居客对应小区：", "</div>", out communityHtml))
                {
                    //旧小区
                    string CommunityName = string.Empty;
                    if (FFHelper.TrySubString1(communityHtml, "<span>", "<", out CommunityName))
                    {
                        data.AreaName = FFHelper.ClearHTML(CommunityName);
                    }
                    //取位置
                    if (FFHelper.TrySubString1(communityHtml, "[", "]", out CommunityName))
                    {
                        // Because empty entries are removed, "[A-B]" gives Wymc "A" and CommName
                        // "B", "[A]" sets only Wymc, and "[-B]" puts "B" into Wymc.
                        var tempJalleraCommunityAry = CommunityName.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                        if (tempJalleraCommunityAry.Length > 0)
                        {
                            data.Wymc = tempJalleraCommunityAry[0];
                        }
                        if (tempJalleraCommunityAry.Length > 1)
                        {
                            data.CommName = tempJalleraCommunityAry[1];
                        }
                    }
                    if (FFHelper.TrySubString1(communityHtml, "]", "<", out CommunityName))
                    {
                        data.Address = FFHelper.ClearHTML(CommunityName);
                    }
                }
                #endregion
                #region 房屋户型
                // Builds a layout string such as "2室1厅1卫" from room, hall and bathroom values 2, 1
                // and 1. A missing input drops both its number and its unit character before
                // TryParseHouseType1 runs.
                string housetype = string.Empty;
                HtmlElement roomEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "room", out roomEl))
                {
                    housetype = roomEl.GetAttributeString("value", "").Trim() + "室";
                }
                HtmlElement hallEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "hall", out hallEl))
                {
                    housetype += hallEl.GetAttributeString("value", "").Trim() + "厅";
                }
                HtmlElement toiletEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "bathroom", out toiletEl))
                {
                    housetype += toiletEl.GetAttributeString("value", "").Trim() + "卫";
                }
                PerDataExtracter.TryParseHouseType1(housetype, ref data);
                #endregion
                #region 楼层
                // Gives "floor/total", for example "5/18", for TryParseHouseFloor. When the floor
                // input is missing, no slash is added.
                string floor1 = string.Empty;
                HtmlElement floorEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floor", out floorEl))
                {
                    floor1 = floorEl.GetAttributeString("value", "").Trim() + "/";
                }
                HtmlElement totalFloorEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allFloor", out totalFloorEl))
                {
                    floor1 += totalFloorEl.GetAttributeString("value", "").Trim();
                }
                PerDataExtracter.TryParseHouseFloor(floor1, ref data);
                #endregion
                //物业类别
                HtmlElement tyEl = null;
                // The selected option text is tested for 住宅 first and then 别墅, mapping to ZhuZhai
                // or BieShu. Any other selected text leaves SubType as it was.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagNameAndPartID, "select", "select-housetype", ref tyEl))
                {
                    foreach (HtmlElement el in tyEl.GetElementsByTagName("option"))
                    {
                        var tyEl2 = el;
                        if (FFHelper.EqualsString(tyEl2.GetAttributeString("selected", ""), "selected"))
                        {
                            var tyEl3 = tyEl2.Text;
                            if (FFHelper.ContainsString(tyEl3, "住宅"))
                            {
                                data.SubType = HouseDataSubType.ZhuZhai;
                                break;
                            }
                            if (FFHelper.ContainsString(tyEl3, "别墅"))
                            {
                                data.SubType = HouseDataSubType.BieShu;
                                break;
                            }
                        }
                    }
                }
                //装修情况
                HtmlElement fitmentTypeEl = null;
                // Fitment and orientation take the selected option's text with markup stripped by
                // ClearHTML, stored as plain strings.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "housefit", out fitmentTypeEl))
                {
                    foreach (HtmlElement el in fitmentTypeEl.GetElementsByTagName("option"))
                    {
                        var ftype = el;
                        if (FFHelper.EqualsString(ftype.GetAttributeString("selected", ""), "selected"))
                        {
                            data.FitmentType = FFHelper.ClearHTML(ftype.Text);
                            break;
                        }
                    }
                }

                //房屋朝向
                HtmlElement orientEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "exposure", out orientEl))
                {
                    foreach (HtmlElement el in orientEl.GetElementsByTagName("option"))
                    {
                        var orient = el;
                        if (FFHelper.EqualsString(orient.GetAttributeString("selected", ""), "selected"))
                        {
                            data.HouseOri = FFHelper.ClearHTML(orient.Text);
                            break;
                        }
                    }
                }

                //设备
                data.RentData.HouseHave.Clear();
                HtmlElement attchDivEl = null;
                // The same ticked-label test as the shop facilities, here filling
                // RentData.HouseHave, which was emptied just before so repeated runs do not
                // duplicate entries.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByPartID,"div", "publish-checkboxwrap", ref attchDivEl))
                {
                    foreach (HtmlElement el in attchDivEl.GetElementsByTagName("label"))
                    {
                        if (FFHelper.ContainsString(el.HTML, "\"checked\""))
                        {
                            data.RentData.HouseHave.Add(el.Text.Trim());
                        }
                    }
                }
                #region 发布信息
                HtmlElement areaEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "roomarea", out areaEl))
                {
                    var buildArea = areaEl.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParseBuildArea(buildArea,ref data);
                }
                HtmlElement priceEl = null;
                // The rent price goes through the same TryParsePrice path as the shop's sale
                // price.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentprice", out priceEl))
                {
                    var price = priceEl.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParsePrice(price, ref data);
                }
                //付款方式
                HtmlElement paymodeEl = null;
                // The selected payment option's text is converted by HousePayment.Parse. When
                // nothing is selected, Payment keeps its earlier value.
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "paymode", out paymodeEl))
                {
                    foreach (HtmlElement optionEl in paymodeEl.GetElementsByTagName("option"))
                    {
                        var paymodeEl2 = optionEl;
                        if (FFHelper.EqualsString(paymodeEl2.GetAttributeString("selected", ""), "selected"))
                        {
                            var paymodeEl3 = paymodeEl2.Text;
                            data.RentData.Payment =HousePayment.Parse(paymodeEl3);
                            break;
                        }
                    }
                }
                HtmlElement titleEl = null;
                if (AnjukeUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out titleEl))
                {
                    data.Title = titleEl.GetAttributeString("value", "").Trim();
                }
                HtmlElement content = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByTagNameAndPartID,"textarea", "kdedit", ref content))
                {
                    data.Content = content.Text.Trim();
                }
                #endregion
                #region 图片
                string imageJson = string.Empty;
                // The image arrays are handled exactly as in the shop template, appending to
                // Images, HouseTypeImages and AreaImages.
                if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out imageJson))
                {
                    ArrayList vImageList = JSON.JsonDecode(imageJson) as ArrayList;
                    if (vImageList != null)
                    {
                        foreach (var item in vImageList)
                        {
                            var vItem = item;
                            Hashtable hItem = vItem as Hashtable;
                            string img = hItem["src"].ToString();
                            HouseImage image = new HouseImage();
                            image.Image = img;
                            image.ImageType = HouseImageEnum.Image;
                            data.Images.Add(image);
                        }
                    }
                }
                if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out imageJson))
                {
                    ArrayList vImageList = JSON.JsonDecode(imageJson) as ArrayList;
                    if (vImageList != null)
                    {
                        foreach (var item in vImageList)
                        {
                            var vItem = item;
                            Hashtable hItem = vItem as Hashtable;
                            string img = hItem["src"].ToString();
                            HouseImage image = new HouseImage();
                            image.Image = img;
                            image.ImageType = HouseImageEnum.HuxingImage;
                            data.HouseTypeImages.Add(image);
                        }
                    }
                }
                if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out imageJson))
                {
                    ArrayList vImageList = JSON.JsonDecode(imageJson) as ArrayList;
                    if (vImageList != null)
                    {
                        foreach (var item in vImageList)
                        {
                            var vItem = item;
                            Hashtable hItem = vItem as Hashtable;
                            string img = hItem["src"].ToString();
                            HouseImage image = new HouseImage();
                            image.Image = img;
                            image.ImageType = HouseImageEnum.ShequImage;
                            data.AreaImages.Add(image);
                        }
                    }
                }
                #endregion
            }
        }


    /// <summary>
    /// Extractor for a sale listing detail page. It decodes the page's view-data JSON and resolves
    /// indirect values through a key-to-position map and a list of positional strings, both parsed
    /// from a function's parameter names and its call arguments in the same HTML.
    /// </summary>
    public class AnjukeBrowser_House_Sell_Template2020_11_11
    {

        /// <summary>
        /// Order matters here. keyDict and vs must both be built before any field is read, because
        /// GetValue, GetFloatValue and the direct vs[keyDict[...]] lookups all need both of them.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            string strJson = string.Empty;
            string html = context.Html;
            // The JSON object sits between "viewData:" and ",sojParams:". If it cannot be
            // extracted or decoded, hJson is null and everything below except MapInfo is skipped.
            CrawlHelper.TrySubString(html, "viewData:", ",sojParams:", ref strJson);
            Hashtable hJson = JSON.JsonDecode(strJson) as Hashtable;
            // The coordinate text is read before the null check, so MapInfo is filled even when
            // the view-data JSON is missing.
            CrawlHelper.TrySubString(html, "coord=", "\"", ref data.MapInfo);//纬度,经度

            if (hJson != null)
            {
                // Both checks search the whole raw page, so the marker text anywhere on it sets
                // the flag.
                if (html.Contains("满二年"))
                {
                    data.IsOverFiveYear = true;
                }
                if (html.Contains("满五年"))
                {
                    // Sets bit 10 (value 1024) of HouseExtType and keeps all other bits.
                    data.HouseExtType |= (1 << 10);//房屋扩展属性 满五年
                }
                //给房本取缓存
                string subHtml = string.Empty;
                // The parameter names of the first "function(" on the page are mapped to their
                // positions. For example, "a,b,c" gives a→0, b→1 and c→2, and a repeated name
                // keeps its last position. These positions line up with the argument values
                // collected into vs.
                CrawlHelper.TrySubString(html, "function(", ")", ref subHtml);
                Dictionary<string, int> keyDict = new Dictionary<string, int>();
                int index = 0;
                foreach (var key in subHtml.Split(','))
                {
                    keyDict[key] = index;
                    index++;
                }
                //}}("欧家小区","云阳","珠江小区","现在市场正当探盘且有特殊的离心力机构的易挫败的骑放能力你在睡眠里奇怪"));
                string vsJson = string.Empty;
                CrawlHelper.TrySubString(html, "}}(", "));", ref vsJson);
                vsJson = vsJson.Replace(@"\u002F", @"/");
                List<string> vs = new List<string>();
                // Splits the argument text into vs. When a comma comes before the next quote, the
                // raw text up to it is an unquoted value. Otherwise the value runs from the quote
                // to its closing quote, or through the first '}' when it starts with '{', and the
                // position jumps past the closing mark and the following comma. Trace for
                // 1,"a","b": "1", then "a", then "b", after which the position passes the end and
                // the loop stops.
                int nloc = 0, nloc1 = 0, nloc2 = 0;
                //判断是,还是"有被包含的可能
                while (true)
                {
                    nloc1 = vsJson.IndexOf(",", nloc);
                    nloc2 = vsJson.IndexOf("\"", nloc);
                    //同时出现时，只有逗号在前才有效
                    if (nloc1 < nloc2 && nloc1 > -1)
                    {
                        string temp = vsJson.Substring(nloc, nloc1 - nloc);
                        vs.Add(temp);
                        nloc = nloc1 + 1;
                        continue;
                    }
                    else if (nloc2 > -1)
                    {
                        nloc2 = nloc2 + 1;
                        if (nloc2 < vsJson.Length - 1)
                        {
                            //{打头的要解析成子值
                            if (vsJson[nloc2] == '{')
                            {
                                nloc1 = vsJson.IndexOf("}", nloc2);
                                nloc1 = nloc1 + 1;
                                string temp = vsJson.Substring(nloc2, nloc1 - nloc2);
                                nloc = nloc1 + 2;
                                vs.Add(temp);
                                if (nloc > vsJson.Length - 1)
                                {
                                    break;
                                }
                                continue;
                            }
                            else
                            {
                                nloc1 = vsJson.IndexOf("\"", nloc2);
                                string temp = vsJson.Substring(nloc2, nloc1 - nloc2).Replace("\"", "");
                                nloc = nloc1 + 2;
                                vs.Add(temp);
                                if (nloc > vsJson.Length - 1)
                                {
                                    break;
                                }
                                continue;
                            }
                        }
                        break;
                    }
                    break;
                }
                // HouseCode is the last path segment of the page URL before '?'. For example,
                // ".../A123?x=1" gives "A123". Without a '?', IndexOf returns -1, the test fails
                // and HouseCode is left unchanged.
                int nloc11 = context.PageUrl.LastIndexOf("/");
                int nloc22 = context.PageUrl.IndexOf("?", nloc11);
                if (nloc22 > nloc11)
                {
                    var tempSt = context.PageUrl.Substring(nloc11 + 1, nloc22 - nloc11 - 1);
                    data.HouseCode = tempSt;
                }
                // "property" holds the listing and its nested "attribute" object. Their values may
                // be literal text or short keys into vs, which is why each one passes through
                // GetValue or GetFloatValue.
                Hashtable hJsonProp = hJson["property"] as Hashtable;
                //标题
                data.Title = GetValue(hJsonProp["title"].ToString(), vs, keyDict);
                Hashtable hJsonAttr = hJsonProp["attribute"] as Hashtable;

                // GetFloatValue uses numeric text directly and otherwise looks the text up as a
                // key. The int casts below truncate, so "2.0" gives 2. An unresolvable value gives
                // 0.
                data.Price = GetFloatValue(hJsonAttr["price"].ToString(), vs, keyDict);
                data.BuildArea = GetFloatValue(hJsonAttr["area_num"].ToString(), vs, keyDict);
                HouseType vHouseType = new HouseType();
                vHouseType.RoomCount = (int)GetFloatValue(hJsonAttr["room_num"].ToString(), vs, keyDict);
                vHouseType.ToiletCount = (int)GetFloatValue(hJsonAttr["toilet_num"].ToString(), vs, keyDict);
                vHouseType.OfficeCount = (int)GetFloatValue(hJsonAttr["hall_num"].ToString(), vs, keyDict);
                //厅室卫
                data.HouseType = vHouseType;
                //房龄
                data.HouseAge = (int)GetFloatValue(hJsonAttr["house_age"].ToString(), vs, keyDict);

                #region 房屋楼层
                // A floor_level that already contains 层 is treated as literal text. Otherwise it
                // is read as a key, preferring the property-level floor_level and falling back to
                // the attribute's own value.
                string sfloorStr = hJsonAttr["floor_level"].ToString();
                if (!hJsonAttr["floor_level"].ToString().Contains("层"))
                {
                    if (hJsonProp["floor_level"] != null)
                    {
                        sfloorStr = GetValue(hJsonProp["floor_level"].ToString(), vs, keyDict);
                    }
                    else
                    {
                        sfloorStr = GetValue(sfloorStr, vs, keyDict);
                    }
                }
                // Numeric floor and total_floor, when both are present, take precedence. The text
                // parse runs only if either of them is still 0 afterwards.
                if (hJsonAttr["floor"] != null && hJsonAttr["total_floor"] != null)
                {
                    data.HouseFloor.ProFloor = (int)GetFloatValue(hJsonAttr["floor"].ToString(), vs, keyDict);
                    data.HouseFloor.FloorNum = (int)GetFloatValue(hJsonAttr["total_floor"].ToString(), vs, keyDict);
                }
                if (data.HouseFloor.ProFloor == 0 || data.HouseFloor.FloorNum == 0)
                    PerDataExtracter.TryParseHouseFloor(sfloorStr, ref data);

                // A floor that is still 0 after both attempts is set to 1.
                if (data.HouseFloor.ProFloor == 0)
                    data.HouseFloor.ProFloor = 1;
                #endregion


                //装修状况
                data.FitmentType = hJsonAttr["fitment_name"].ToString();
                //产权性质
                data.Jyxz = hJsonAttr["right_type"].ToString();
                //朝向
                data.HouseOri = hJsonAttr["orient"].ToString();
                Hashtable hJsonComuni = hJson["community"] as Hashtable;
                // The community name is always looked up through keyDict, with no literal
                // fallback, unlike the title.
                data.AreaName = vs[keyDict[hJsonComuni["name"].ToString()]];
                //区域
                string sqhtm = string.Empty;
                //以HTML格式获取
                if (CrawlHelper.TrySubString(html, "所属区域", "</a>", ref sqhtm))
                {
                    sqhtm = HouseHelper.Instance.GetInnerText(sqhtm);//取文本
                    data.Wymc = sqhtm.Trim();
                }
                else
                {
                    //以缓存获取
                    data.Wymc = vs[keyDict[hJsonComuni["area_name"].ToString()]];//物业名称
                }
                data.CommName = vs[keyDict[hJsonComuni["block_name"].ToString()]];//安居名称



                // 视频
                if (hJsonProp["video_url"] != null)
                {
                    // A value starting with "http" is already a URL. Anything else is treated as a
                    // key into vs. The same rule applies to pano_url, which is stored in
                    // UserDefineCode.
                    if (hJsonProp["video_url"].ToString().StartsWith("http"))
                    {
                        data.VideoUrl = hJsonProp["video_url"].ToString();//可能找到
                    }
                    else
                    {
                        data.VideoUrl = vs[keyDict[hJsonProp["video_url"].ToString()]]; ;//可能找到
                    }
                }
                if (hJsonProp["pano_url"] != null)
                {
                    if (hJsonProp["pano_url"].ToString().StartsWith("http"))
                    {
                        data.UserDefineCode = hJsonProp["pano_url"].ToString();//可能找到
                    }
                    else
                    {
                        data.UserDefineCode = vs[keyDict[hJsonProp["pano_url"].ToString()]]; ;//可能找到
                    }
                }
                //交通
                ArrayList ArryTraffics = hJsonProp["tags"] as ArrayList;
                // Each tag is resolved only if it is a known key, and unknown tags are dropped.
                // The resolved strings are joined with commas, so with tags ["a","zz"] and only
                // "a" known, Traffic holds a single value.
                if (ArryTraffics != null)
                {
                    List<string> Traffics = new List<string>();

                    foreach (var item in ArryTraffics)
                    {
                        var vItem = item;
                        if (keyDict.ContainsKey(vItem.ToString()))
                        {
                            Traffics.Add(vs[keyDict[vItem.ToString()]]);
                        }
                    }
                    data.Traffic = string.Join(",", Traffics.ToArray());
                }
                ArrayList ArryDesc_structure = hJsonProp["desc_structure"] as ArrayList;
                // Only entries that have a content value count. Names shorter than 3 characters
                // are resolved as keys before comparison. The two recognised section names fill
                // Content and YeZhuXingTai, and other sections are ignored.
                foreach (Hashtable item in ArryDesc_structure)
                {
                    string title = item["name"].ToString();
                    if (item["content"] != null)
                    {
                        title = item["name"].ToString();
                        if (title.Length < 3)
                        {
                            title = GetValue(title, vs, keyDict);
                        }
                        if (title == "核心卖点")
                        {
                            data.Content = GetValue(item["content"].ToString(), vs, keyDict);
                        }
                        else if (title == "业主心态")
                        {
                            data.YeZhuXingTai = GetValue(item["content"].ToString(), vs, keyDict);
                        }
                    }
                }
                //政府核实码
                ArrayList arry_government_verification = hJsonProp["government_verification"] as ArrayList;
                // Only the first verification entry is used, and its desc is resolved through
                // GetValue in case it is a key.
                if (arry_government_verification != null && arry_government_verification.Count > 0)
                {
                    var item = arry_government_verification[0];
                    var ht = item as Hashtable;
                    data.CheckCode = ht["desc"].ToString();
                    //是缓存取值
                    data.CheckCode = GetValue(ht["desc"].ToString(), vs, keyDict);
                }

                Hashtable broker = hJson["broker"] as Hashtable;
                // The broker name is taken as written, with no key resolution.
                data.TempCustomerName = broker["name"].ToString();

                //图片集
                ArrayList arry_indoor_photos = hJsonProp["indoor_photos"] as ArrayList;
                // Indoor photo URLs are stored as written. Model photos below go through the key
                // lookup when they do not start with "http".
                foreach (var item in arry_indoor_photos)
                {
                    var obj = item;
                    var ht = obj as Hashtable;
                    var picItem = new HouseImage();
                    picItem.ImageType = HouseImageEnum.Image;
                    //室内
                    picItem.Image = ht["url"].ToString();
                    data.Images.Add(picItem);
                }
                //户型图集
                ArrayList arry_model_photos = hJsonProp["model_photos"] as ArrayList;
                foreach (var item in arry_model_photos)
                {
                    var obj = item;
                    var ht = obj as Hashtable;
                    var picItem = new HouseImage();
                    picItem.ImageType = HouseImageEnum.HuxingImage;
                    picItem.Image = ht["url"].ToString();
                    if (!picItem.Image.StartsWith("http"))
                    {
                        picItem.Image = vs[keyDict[picItem.Image]];
                        //其它格式Hashtable {"url":"press_module6","width":"625","height":"392"}
                    }
                    data.HouseTypeImages.Add(picItem);
                }
                //社区图集
                ArrayList arry_outdoor_photos = hJsonProp["outdoor_photos"] as ArrayList;
                foreach (var item in arry_outdoor_photos)
                {
                    var obj = item;
                    var ht = obj as Hashtable;
                    var picItem = new HouseImage(); ;
                    picItem.ImageType = HouseImageEnum.ShequImage;
                    string picStr = ht["url"].ToString();
                    // An outdoor photo whose url does not start with "http" is replaced by the
                    // entry's original_url instead of being looked up as a key.
                    if (!picStr.StartsWith("http"))
                    {
                        //原始数据带.85这种格式的https://pic1.ajkimg.com/700x525c/images/203/700-525.12.jpg
                        //获取到的是https://pic1.ajkimg.com/700x525h/images/203/700-525.12.jpg
                        //但实际这种图也可能不适用template/images/imgError.gif
                        picStr = ht["original_url"].ToString();
                    }
                    picItem.Image = picStr;
                    data.AreaImages.Add(picItem);
                }
            }
        }

        /// <summary>
        /// 通过指针取值（哎哎哎。。。踩坑无限。。）
        /// </summary>
        private static string GetValue(string v, List<string> vs, Dictionary<string, int> keyDict)
        {
            // Only strings shorter than 5 characters are treated as possible keys. With ab→3 in
            // keyDict, "ab" returns vs[3], while "abcde" and any short string not in keyDict are
            // returned unchanged.
            if (v.Length < 5)
            {
                if (keyDict.ContainsKey(v))
                {
                    return vs[keyDict[v]];
                }
            }
            return v;
        }
        /// <summary>
        /// 通过指针取值（哎哎哎。。。踩坑无限。。）
        /// </summary>
        private static float GetFloatValue(string v, List<string> vs, Dictionary<string, int> keyDict)
        {
            // Text that parses as a number is returned as that number. Otherwise it is used as a
            // key and its value in vs is parsed. An unknown key or an unparsable value yields 0.
            float f = 0;
            if (!float.TryParse(v, out f))
            {
                if (keyDict.ContainsKey(v))
                {
                    float.TryParse(vs[keyDict[v]], out f);
                }
            }
            return f;
        }

        }
}
