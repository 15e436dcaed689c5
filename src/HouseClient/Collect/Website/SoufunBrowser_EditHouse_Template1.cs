/*
 * Fills a HouseData record from a listing edit page that has already been loaded, reading form
 * inputs by id, values set by inline script calls, and the image list passed to a script call in
 * the raw page source. GetDetailResult uses the page URL to pick a branch: office and shop pages
 * get a subtype and go to GetDetail_Office_Shop, and all other pages go to GetDetail_House. Both
 * branches look up each field on its own. A field whose element or text marker is not found is
 * skipped, so whatever the caller already put in data stays. Price, layout, area, floor and year
 * strings are handed to PerDataExtracter, which writes into the same data passed by ref.
 */
using System;
using System.Collections.Generic;
using HouseClient;
using HouseClient.WebInfoExtracter;
using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Has no state of its own. Every method is static and works only on the CollectContext
    /// (PageUrl, HtmlDocument and Html) and the HouseData passed in.
    /// </summary>
    public class SoufunBrowser_EditHouse_Template1
    {
        /// <summary>
        /// Entry point for a detail page. It sets SubType only for the office and shop cases, then
        /// hands off to the matching extractor. Both callees set DataType themselves.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {
            // The office test runs first, so a URL containing both /office/ and /shop/ is treated
            // as an office.
            if (FFHelper.ContainsString(context.PageUrl, "/office/"))
            {
                data.SubType = HouseDataSubType.写字楼;
                GetDetail_Office_Shop(context, ref data);
            }
            else if (FFHelper.ContainsString(context.PageUrl, "/shop/"))
            {
                data.SubType = HouseDataSubType.商铺;
                GetDetail_Office_Shop(context, ref data);
            }
            else
            {
                // This branch leaves SubType as the caller set it. GetDetail_House changes it only
                // when the purpose field mentions 别墅.
                GetDetail_House(context, ref data);
            }
        }

        /// <summary>
        /// 住宅采集
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetail_House(CollectContext context, ref HouseData data)
        {
            //类型
            if (FFHelper.ContainsString(context.PageUrl, "/lease/")) //出租
            {
                // The sale/rent split depends only on the URL: a path containing /lease/ means
                // rent, and anything else means sale.
                data.DataType = HouseDataType.二手房出租;
            }
            else //出售
            {
                data.DataType = HouseDataType.二手房出售;
            }
            //是否别墅
            HtmlElement he_Villa = null;
            string value_Villa;
            // The purpose input is used only to spot 别墅. Any other purpose value leaves SubType
            // unchanged, so a house page never gets 写字楼 or 商铺 here.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_y_str_PURPOSE", ref he_Villa))
            {
                value_Villa = he_Villa.GetAttributeString("value", "").Trim();
                if (FFHelper.ContainsString(value_Villa, "别墅"))
                    data.SubType = HouseDataSubType.别墅;
            }
            //=============楼盘楼栋
            //城区
            HtmlElement he_wymc = null;
            string value_Wymc;
            // Location fields are copied trimmed and unparsed. Each one overwrites data only when
            // its input exists, so a missing input keeps the earlier value rather than clearing
            // it.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_DISTRICT", ref he_wymc))
            {
                value_Wymc = he_wymc.GetAttributeString("value", "").Trim();
                data.Wymc = value_Wymc;
            }
            //小区
            HtmlElement he_CommName = null;
            string value_CommName;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_COMAREA", ref he_CommName))
            {
                value_CommName = he_CommName.GetAttributeString("value", "").Trim();
                data.CommName = value_CommName;
            }
            //小区别名
            HtmlElement he_AreaName = null;
            string value_AreaName;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_PROJNAME", ref he_AreaName))
            {
                value_AreaName = he_AreaName.GetAttributeString("value", "").Trim();
                data.AreaName = value_AreaName;
            }
            //楼栋地址
            HtmlElement he_Address = null;
            string value_Address;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_ADDRESS", ref he_Address))
            {
                value_Address = he_Address.GetAttributeString("value", "").Trim();
                data.Address = value_Address;
            }

            //=============房屋主要信息
            //房屋价格
            HtmlElement he_Price = null;
            string value_Price;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_PRICE", ref he_Price))
            {
                value_Price = he_Price.GetAttributeString("value", "").Trim();
                // The raw price text goes to PerDataExtracter.TryParsePrice, which decides how to
                // fill the price fields of data.
                PerDataExtracter.TryParsePrice(value_Price, ref data);
            }
            //户型
            //室
            string value_Frame = string.Empty;
            // Builds one layout string by appending each count with its unit. For example, inputs
            // 3, 2, 1, 1, 1 give 3室2厅1卫1厨1阳台. A missing input is skipped, so with no room input
            // the string starts at the hall part, such as 2厅1卫.
            HtmlElement he_Frame = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_ROOM", ref he_Frame))
            {
                value_Frame = he_Frame.GetAttributeString("value", "").Trim() + "室";
            }
            //厅
            HtmlElement he_Hall = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_HALL", ref he_Hall))
            {
                value_Frame += he_Hall.GetAttributeString("value", "").Trim() + "厅";
            }
            //卫
            HtmlElement he_Toilet = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_TOILET", ref he_Toilet))
            {
                value_Frame += he_Toilet.GetAttributeString("value", "").Trim() + "卫";
            }
            //厨
            HtmlElement he_Kitchen = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_KITCHEN", ref he_Kitchen))
            {
                value_Frame += he_Kitchen.GetAttributeString("value", "").Trim() + "厨";
            }
            //阳台
            HtmlElement he_Balcony = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_BALCONY", ref he_Balcony))
            {
                value_Frame += he_Balcony.GetAttributeString("value", "").Trim() + "阳台";
            }
            // Runs even when no layout input was found, in which case it receives an empty string.
            PerDataExtracter.TryParseHouseType1(value_Frame, ref data);
            //建筑面积
            HtmlElement he_BuildArea = null;
            string value_BuildArea = string.Empty;
            // The BuildingArea id is tried first. Because || short-circuits, the second id is
            // looked up only when the first is missing, and he_BuildArea then holds whichever
            // element matched.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "BuildingArea", ref he_BuildArea)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_y_num_BUILDINGAREA", ref he_BuildArea))
            {
                value_BuildArea = he_BuildArea.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(value_BuildArea, ref data);
            }
            //建筑年份
            HtmlElement he_Year = null;
            string value_Year;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_CREATETIME", ref he_Year))
            {
                value_Year = he_Year.GetAttributeString("value", "").Trim();
                // The year text is turned into HouseAge by PerDataExtracter.ParseHouseYear. The
                // raw year itself is not stored.
                data.HouseAge = PerDataExtracter.ParseHouseYear(value_Year);
            }
            //50年产、满二产、满五产
            HtmlElement he_ProType = null;
            string value_ProType;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "HouseServiceLife", ref he_ProType))
            {
                // Read without Trim, so the comparisons below see the attribute exactly as written
                // in the page.
                value_ProType = he_ProType.GetAttributeString("value");
                // A value containing 满五 sets only the 满五唯一 bit in HouseExtType, using OR so other
                // bits are kept. IsOverFiveYear is not touched on this path.
                if (FFHelper.ContainsString(value_ProType, "满五"))
                {
                    data.HouseExtType |= (ushort)HouseExtType.满五唯一;
                }
                else if (FFHelper.EqualsString(value_ProType, "满二"))
                {
                    // EqualsString needs an exact match here. A value of 不满二 also contains 满二, but
                    // it fails this test and falls through to the next branch, which sets false.
                    data.IsOverFiveYear = true;//满二
                }
                else if (FFHelper.ContainsString(value_ProType, "不满二"))
                {
                    // This branch and the final else both set IsOverFiveYear to false. Only an
                    // exact 满二 sets it true.
                    data.IsOverFiveYear = false;//不满二
                }
                else //非(满五、满二、不满二)
                {
                    data.IsOverFiveYear = false;
                }
            }
            //楼层
            string str_Floor = string.Empty;
            HtmlElement he_Floor_Y = null;
            // Builds current floor and total floors as one string. Inputs 5 and 18 give 5/18.
            // Without the current floor the string is just 18 with no slash, and without the total
            // it is 5/.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_FLOOR", ref he_Floor_Y))
            {
                str_Floor = he_Floor_Y.GetAttributeString("value", "").Trim() + "/";
            }
            HtmlElement he_Floor_N = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_ALLFLOOR", ref he_Floor_N))
            {
                str_Floor += he_Floor_N.GetAttributeString("value", "").Trim();
            }
            PerDataExtracter.TryParseHouseFloor(str_Floor, ref data);
            //装修
            string value_Fitment = string.Empty;
            // Fitment is not a plain input here. It is taken from the text after the
            // SetSelValue('input_n_str_FITMENT' call up to the next closing parenthesis. For a
            // call such as SetSelValue('input_n_str_FITMENT','X') the captured text is ,'X', and
            // clearing commas and quotes leaves X.
            if (FFHelper.TrySubString1(context.Html, "SetSelValue('input_n_str_FITMENT'", ")", out value_Fitment))
            {
                value_Fitment = FFHelper.ClearStrings(value_Fitment, ",", "'");
                data.FitmentType = value_Fitment;
            }
            //朝向
            string str_forward = string.Empty;
            // Orientation uses the same capture as fitment, keyed on the FORWARD field name, with
            // commas and quotes cleared.
            if (FFHelper.TrySubString1(context.Html, "SetSelValue('input_n_str_FORWARD'", ")", out str_forward))
            {
                data.HouseOri = FFHelper.ClearStrings(str_forward, ",", "'");
            }
            //=============房屋描述信息
            //房屋标题
            HtmlElement he_title = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "houseTitle", ref he_title))
            {
                data.Title = he_title.GetAttributeString("value", "").Trim();
            }
            //补充描述
            HtmlElement he_Content = null;
            // The lookup asks for a textarea, yet the code still handles an input. If the element
            // found is an input, its trimmed value attribute is used. Otherwise its inner text is
            // stored as is, without trimming.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "textarea", "input_n_str_CONTENT", ref he_Content))
            {
                if (FFHelper.EqualsString(he_Content.Name, "input"))
                {
                    data.Content = he_Content.GetAttributeString("value", "").Trim();
                }
                else
                {
                    data.Content = he_Content.Text;
                }
            }
            //业主心态
            HtmlElement he_YeZhuXinTai = null;
            // The next three free-text fields are all read as trimmed textarea text and stored
            // unparsed.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "textarea", "input_str_OwnerMentality", ref he_YeZhuXinTai))
            {
                data.YeZhuXingTai = he_YeZhuXinTai.Text.Trim();
            }
            //小区配套
            HtmlElement he_XiaoQuPeiTao = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "textarea", "input_str_CommunityMatching", ref he_XiaoQuPeiTao))
            {
                data.XiaoQuPeiTao = he_XiaoQuPeiTao.Text.Trim();
            }
            //税费解析
            HtmlElement he_TaxInfo = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "textarea", "input_str_TaxAnalysis", ref he_TaxInfo))
            {
                data.TaxInfo = he_TaxInfo.Text.Trim();
            }
            //服务介绍
            HtmlElement he_FuWuJieShao = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "textarea", "input_str_ServiceIntroduction", ref he_FuWuJieShao))
            {
                data.FuWuJieShao = he_FuWuJieShao.Text.Trim();
            }
            //=============房源照片
            string str_Imgs = string.Empty;
            // Images come from the arguments of the LoadImages(' call in the raw HTML, up to the
            // first ");".
            if (FFHelper.TrySubString1(context.Html, "LoadImages('", ");", out str_Imgs))
            {
                string[] array_Imgs = str_Imgs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // With one comma-separated argument, that argument is the image list. With two,
                // the second one is. With zero or three or more, the whole captured text is kept
                // and parsed as the list.
                if (array_Imgs.Length == 1)
                {
                    str_Imgs = array_Imgs[0];
                }
                else if (array_Imgs.Length == 2)
                {
                    str_Imgs = array_Imgs[1];
                }
                // Quotes are removed before splitting. Entries are separated by semicolons, and
                // empty entries are dropped.
                str_Imgs = FFHelper.ClearStrings(str_Imgs, "'");
                string[] array_HouseImages = str_Imgs.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str_OrignalImage in array_HouseImages)
                {
                    // Each entry is an image reference, optionally followed by | and a label. The
                    // part before the first | becomes the image, and the whole entry is searched
                    // for the label. The tests run in order: 室内 first, then 户型, and anything else
                    // counts as an environment picture. An entry matching both labels therefore
                    // goes to the interior list.
                    HouseImage img = new HouseImage();
                    //image
                    img.Image = str_OrignalImage.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    // Cuts the reference just before .jpg and puts .jpg back, so pic.jpg_400
                    // becomes pic.jpg. Text after the extension is dropped.
                    if (FFHelper.ContainsString(img.Image, ".jpg")) //有后缀名.jpg的，还要处理一下
                    {
                        FFHelper.TrySubString1(img.Image, "", ".jpg", out img.Image);
                        img.Image += ".jpg";
                    }
                    //ImageType
                    if (FFHelper.ContainsString(str_OrignalImage, "室内"))
                    {
                        img.ImageType = HouseImageEnum.室内图;
                        data.Images.Add(img);
                    }
                    else if (FFHelper.ContainsString(str_OrignalImage, "户型"))
                    {
                        img.ImageType = HouseImageEnum.户型图;
                        data.HouseTypeImages.Add(img);
                    }
                    else //环境图
                    {
                        img.ImageType = HouseImageEnum.小区环境图;
                        data.AreaImages.Add(img);
                    }
                }
            }
            //视频
            try
            {
                // Any exception while reading the video field is swallowed and VideoUrl keeps its
                // previous value. The fields after this point are still read.
                HtmlElement he_VideoUrl = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_y_str_soufunvideo", ref he_VideoUrl))
                {
                    string str_soufunvideo = he_VideoUrl.GetAttributeString("value");
                    // The value holds several parts separated by $. The first part ending in .mp4
                    // becomes VideoUrl. EndsWith is case-sensitive, so .MP4 is not matched.
                    string[] array_soufunvideo = str_soufunvideo.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str_video in array_soufunvideo)
                    {
                        if (str_video.EndsWith(".mp4"))
                        {
                            data.VideoUrl = str_video;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            //房源核验码
            HtmlElement he_CheckCode = null;
            // The check code and the delegation number are copied untrimmed. The delegation number
            // is stored in RentData.YjhTitle whether the listing is for sale or for rent.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "str_infocode", ref he_CheckCode))
            {
                data.CheckCode = he_CheckCode.GetAttributeString("value");
            }
            //受托编号
            HtmlElement he_TrustSeriaNum = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "str_delegatenum", ref he_TrustSeriaNum))
            {
                data.RentData.YjhTitle = he_TrustSeriaNum.GetAttributeString("value");
            }
        }

        /// <summary>
        /// 根据不同的子类型，从网页返回角度采集详细信息
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetDetail_Office_Shop(CollectContext context, ref HouseData data)
        {
            // This test looks for lease anywhere in the URL, without the slashes used on the house
            // path, so a match anywhere in the URL counts as rent.
            if (FFHelper.ContainsString(context.PageUrl, "lease"))
            {
                data.DataType = HouseDataType.二手房出租;
            }
            else
            {
                data.DataType = HouseDataType.二手房出售;
            }
            #region 页面HtmlElement

            string html = string.Empty;
            // Cuts the inline script from var form up to the next </script>. The subtype, property
            // grade, fitment, base service and AimOperastion lookups below search only this
            // fragment, not the whole page.
            FFHelper.TrySubString1(context.Html.Trim(), "var form", "</script>", out html);

            #endregion

            #region 楼盘楼栋

            HtmlElement he_wymc = null;
            string value_Wymc; //城区
            // The location fields are read exactly as on the house path, with the same ids and the
            // same keep-if-missing rule.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_DISTRICT", ref he_wymc))
            {
                value_Wymc = he_wymc.GetAttributeString("value", "").Trim();
                data.Wymc = value_Wymc;
            }
            //小区
            HtmlElement he_CommName = null;
            string value_CommName;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_COMAREA", ref he_CommName))
            {
                value_CommName = he_CommName.GetAttributeString("value", "").Trim();
                data.CommName = value_CommName;
            }
            //小区别名
            HtmlElement he_AreaName = null;
            string value_AreaName;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_PROJNAME", ref he_AreaName))
            {
                value_AreaName = he_AreaName.GetAttributeString("value", "").Trim();
                data.AreaName = value_AreaName;
            }
            //楼栋地址
            HtmlElement he_Address = null;
            string value_Address;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_ADDRESS", ref he_Address))
            {
                value_Address = he_Address.GetAttributeString("value", "").Trim();
                data.Address = value_Address;
            }
            #endregion

            #region 房屋主要信息

            string str_Room = string.Empty;
            string value_Subtype;
            // The subtype text after the 'input_y_str_SubType' marker, with commas and quotes
            // cleared, is written to both OfficeData.Type and ShopData.Type, whichever kind of
            // page this is.
            if (FFHelper.TrySubString1(html, "'input_y_str_SubType'", ")", out str_Room))
            {
                value_Subtype = FFHelper.ClearStrings(str_Room, ",", "'");
                data.OfficeData.Type = value_Subtype;
                data.ShopData.Type = value_Subtype;
            }
            //总价
            HtmlElement he_Price = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_PRICE", ref he_Price))
            {
                string value_Price = he_Price.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParsePrice(value_Price, ref data);
            }
            //物业费
            HtmlElement he_ManagementPrice = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_PropFee", ref he_ManagementPrice))
            {
                string value_ManagementPrice = he_ManagementPrice.GetAttributeString("value", "").Trim();
                // float.TryParse sets its out value to 0 when parsing fails. A fee input that
                // exists but is empty or not numeric therefore overwrites ServiceCharge with 0.
                float.TryParse(value_ManagementPrice, out data.ServiceCharge);
            }
            //付款方式
            HtmlElement he_Payment = null;
            // Only an option whose selected attribute is exactly selected counts, and the first
            // such option wins. Its value is turned into RentData.Payment by HousePayment.Parse.
            // If no option is marked, Payment is left unchanged.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "select", "input_y_str_PAYDETAIL_Y", ref he_Payment))
            {
                foreach (HtmlElement option in he_Payment.GetElementsByTagName("option"))
                {
                    if (FFHelper.EqualsString(option.GetAttributeString("selected", ""), "selected"))
                    {
                        string value_PayMethod = option.GetAttributeString("value", "").Trim();
                        data.RentData.Payment = HousePayment.Parse(value_PayMethod);
                        break;
                    }
                }
            }
            //建筑面积
            HtmlElement he_BuildArea = null;
            string value_BuildArea = string.Empty;
            // The same two-id fallback for building area as on the house path.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "BuildingArea", ref he_BuildArea)
                || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_y_num_BUILDINGAREA", ref he_BuildArea))
            {
                value_BuildArea = he_BuildArea.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(value_BuildArea, ref data);
            }
            //开间
            HtmlElement he_Width = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_RoomWide", ref he_Width))
            {
                string value_Width = he_Width.GetAttributeString("value", "").Trim();
                // Width, height and depth follow the same TryParse rule as the property fee: an
                // input that is present but not numeric sets the field to 0.
                float.TryParse(value_Width, out data.ShopData.Width);
            }
            //层高
            HtmlElement he_Height = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_FloorHeight", ref he_Height))
            {
                string value_Height = he_Height.GetAttributeString("value", "").Trim();
                float.TryParse(value_Height, out data.ShopData.Height);

            }
            //进深
            HtmlElement he_Deep = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_RoomDeep", ref he_Deep))
            {
                string value_Deep = he_Deep.GetAttributeString("value", "").Trim();
                float.TryParse(value_Deep, out data.ShopData.Deep);

            }
            //楼层
            string str_Floor = string.Empty;
            HtmlElement he_Floor_Y = null;
            // The floor string is built the same way as on the house path, for example 5/18.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_FLOOR", ref he_Floor_Y))
            {
                str_Floor = he_Floor_Y.GetAttributeString("value", "").Trim() + "/";
            }
            HtmlElement he_Floor_N = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_ALLFLOOR", ref he_Floor_N))
            {
                str_Floor += he_Floor_N.GetAttributeString("value", "").Trim();
            }
            PerDataExtracter.TryParseHouseFloor(str_Floor, ref data);
            //是否可分割
            HtmlElement he_Divisi_y = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_n_int_IsDivisi_Y", ref he_Divisi_y))
            {
                string value_Divisi = he_Divisi_y.GetAttributeString("value", "").Trim();
                // IsDivisi is true only when the value is exactly 1. Any other value, including
                // empty, sets it false.
                data.IsDivisi = FFHelper.EqualsString(value_Divisi, "1");
            }
            //装修
            List<HtmlElement> values;
            // Reads fitment from inputs named input_n_str_FITMENT, taking the first one whose
            // checked attribute is exactly checked. Its value goes through ClearHTML before it is
            // stored.
            if (SoufunSpiderGlobal.TryGetHtmlElementByName(context.HtmlDocument, "input", "input_n_str_FITMENT", out values))
            {
                foreach (HtmlElement type in values)
                {
                    if (FFHelper.EqualsString(type.GetAttributeString("checked", ""), "checked"))
                    {
                        data.FitmentType = FFHelper.ClearHTML(type.GetAttributeString("value", "").Trim());
                        break;
                    }
                }
            }

            //写字楼
            string str_PropertyGrade = string.Empty;
            // Property grade is the text between this SetValue prefix and the next single quote.
            if (FFHelper.TrySubString1(html, "SetValue('single','input_n_str_propertyGrade','", "'", out str_PropertyGrade))
            {
                data.OfficeData.PropertyGrade = str_PropertyGrade;
            }
            string str_Fitment = string.Empty;
            // Runs after the checked-input lookup, so when this script call is found in the
            // fragment, its value replaces the fitment set above.
            if (FFHelper.TrySubString1(html, "'input_n_str_FITMENT'", ")", out str_Fitment))
            {
                str_Fitment = FFHelper.ClearStrings(str_Fitment, ",", "'");
                data.FitmentType = str_Fitment;
            }
            //商铺
            string str_BaseService = string.Empty;
            // Quotes are cleared but commas are kept, so the text can be split into a list. The
            // capture starts right after the field name, and a leading comma would produce an
            // empty entry, which RemoveEmptyEntries drops.
            if (FFHelper.TrySubString1(html, "'input_n_str_BASESERVICE'", ")", out str_BaseService))
            {
                str_BaseService = FFHelper.ClearStrings(str_BaseService, "'");
                data.ShopData.BaseService = new List<string>(str_BaseService.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            string str_AimOperastion = string.Empty;
            // AimOperastion is split into a list the same way as the base service list.
            if (FFHelper.TrySubString1(html, "'input_n_str_AimOperastion'", ")", out str_AimOperastion))
            {
                str_AimOperastion = FFHelper.ClearStrings(str_AimOperastion, "'");
                data.ShopData.AimOperastion = new List<string>(str_AimOperastion.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            }
            #endregion

            #region 房屋描述信息

            //房屋标题
            HtmlElement he_title = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "houseTitle", ref he_title))
            {
                data.Title = he_title.GetAttributeString("value", "").Trim();
            }
            //补充描述
            HtmlElement he_Content = null;
            // The same input-versus-text handling as the house description.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "textarea", "input_n_str_CONTENT", ref he_Content))
            {
                if (FFHelper.EqualsString(he_Content.Name, "input"))
                {
                    data.Content = he_Content.GetAttributeString("value", "").Trim();
                }
                else
                {
                    data.Content = he_Content.Text;
                }
            }

            #endregion

            #region 房源图片

            string str_Images = string.Empty;
            // The LoadImagesOfpur call is tried first. The plain LoadImages call is used only if
            // it is not found.
            if (FFHelper.TrySubString1(context.Html, "LoadImagesOfpur('", ");", out str_Images)
                || FFHelper.TrySubString1(context.Html, "LoadImages('", ");", out str_Images))
            {
                string[] array_Images = str_Images.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (array_Images.Length == 1)
                {
                    str_Images = array_Images[0];
                }
                else if (array_Images.Length == 2)
                {
                    str_Images = array_Images[1];
                }
                str_Images = FFHelper.ClearStrings(str_Images, "'");
                string[] array_HouseImages = str_Images.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Unlike the house path, the .jpg suffix is not trimmed here. Labels are tested
                // against the broader 内 first, then against 户型 and 平面, and anything else goes to
                // the environment list.
                foreach (string str_OrignalImage in array_HouseImages)
                {
                    HouseImage img = new HouseImage();
                    //image
                    img.Image = str_OrignalImage.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries)[0];
                    //ImageType
                    if (FFHelper.ContainsString(str_OrignalImage, "内"))
                    {
                        img.ImageType = HouseImageEnum.室内图;
                        data.Images.Add(img);
                    }
                    else if (FFHelper.ContainsString(str_OrignalImage, "户型", "平面"))
                    {
                        img.ImageType = HouseImageEnum.户型图;
                        data.HouseTypeImages.Add(img);
                    }
                    else //环境图
                    {
                        img.ImageType = HouseImageEnum.小区环境图;
                        data.AreaImages.Add(img);
                    }
                }
            }
            //视频
            try
            {
                // The video extraction matches the house path, and its exceptions are likewise
                // swallowed.
                HtmlElement he_VideoUrl = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "input_y_str_soufunvideo", ref he_VideoUrl))
                {
                    string str_soufunvideo = he_VideoUrl.GetAttributeString("value");
                    string[] array_soufunvideo = str_soufunvideo.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string str_video in array_soufunvideo)
                    {
                        if (str_video.EndsWith(".mp4"))
                        {
                            data.VideoUrl = str_video;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            
            #endregion

            //房源核验码
            HtmlElement he_CheckCode = null;
            // The check code and delegation number are read exactly as on the house path, with the
            // delegation number again stored in RentData.YjhTitle.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "str_infocode", ref he_CheckCode))
            {
                data.CheckCode = he_CheckCode.GetAttributeString("value");
            }
            //受托编号
            HtmlElement he_TrustSeriaNum = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Tag_Id, "input", "str_delegatenum", ref he_TrustSeriaNum))
            {
                data.RentData.YjhTitle = he_TrustSeriaNum.GetAttributeString("value");
            }
        }
    }
}
