/*
 * Reads a house-edit form page and copies its current field values into the passed HouseData. Most
 * values come from HtmlDocument lookups of inputs, selects and checkbox labels, and a chosen
 * option or ticked box is found by searching the element's markup. Picture lists come from JSON
 * embedded in script variables of the raw Html. Order matters: DataType is decided first and picks
 * the price branch, and the build area is parsed before prices are scaled by it. Shop fields are
 * read only when the caller has already set SubType to Supermarket.
 */
using System;
using Openlab.Utils.Html;
using System.Collections;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Stateless; its only member is the static parser below.
    /// </summary>
    public class Threeweb_EditHouse_Template3
    {
        /// <summary>
        /// data is changed in place, so the caller's SubType and any earlier values stay as
        /// defaults for whatever the page does not supply.
        /// </summary>
        public static void GetDetailResult(CollectContext context, ref HouseData data)
        {

            //出租 出售
            HtmlElement typeElement = null;
            // The whole div markup is searched, so the rent text anywhere inside it makes the
            // record Rent. If the div is missing, DataType keeps its incoming value, which still
            // chooses the price branch below.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "ui-form", ref typeElement))
            {
                if (FFHelper.ContainsString(typeElement.HTML, "出租"))
                {
                    data.DataType = HouseDataType.Rent;
                }
                else
                {
                    data.DataType = HouseDataType.Sale;
                }
            }

            //编号
            HtmlElement hj = null;
            // The code is the trimmed value attribute; an absent attribute gives an empty string.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "input", "bianHao", ref hj))
            {
                data.HouseCode = hj.GetAttributeString("value", "").Trim();
            }

            //------------------------------------

            HtmlElement zoneElement = null;
            if(OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument,TryGetHEByTagEnum.None,"select","zone",ref zoneElement))
            {
                // The first option whose markup contains "selected" supplies the district text,
                // and without one Wymc is unchanged. The same scan is used for the block, office
                // type, grade, floor type, decoration and industry selects.
                foreach (HtmlElement child in zoneElement.GetElementsByTagName("option"))
                {
                    if (FFHelper.ContainsString(child.HTML, "selected"))
                    {
                        data.Wymc = child.Text;
                        break;
                    }
                }
            }
            
            HtmlElement blockElement = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "select", "block", ref blockElement))
            {
                foreach (HtmlElement child in blockElement.GetElementsByTagName("option"))
                {
                    if (FFHelper.ContainsString(child.HTML, "selected"))
                    {
                        data.CommName = child.Text;
                        break;
                    }
                }
            }

            //办公楼
            HtmlElement officeName = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "input", "officeName", ref officeName))
            {
                // For shops, this AreaName is later replaced by the shop name.
                data.AreaName = officeName.GetAttributeString("value", "").Trim();
            }

            //具--
            HtmlElement address = null;
            // Found by its name attribute through ThreewebUtility rather than the generic tag
            // lookup.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "xiangXiDiZhi", out address))
            {
                data.Address = address.GetAttributeString("value", "").Trim();
            }
            //------------------------

            //坐标
            string lng = string.Empty;
            string lat = string.Empty;

            HtmlElement longitude = null;
            // Both coordinates are found by element id, unlike most other fields.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "input", "position_marker_map_lng", ref longitude))
            {
                lng = longitude.GetAttributeString("value", "").Trim();
            }
            HtmlElement latitude = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "input", "position_marker_map_lat", ref latitude))
            {
                lat = latitude.GetAttributeString("value", "").Trim();
            }
            // Always assigned, latitude first: "31.2" and "121.5" give "31.2,121.5", and with
            // neither input found the result is ",".
            data.MapInfo = string.Format("{0},{1}", lat, lng);

            //写字楼等级
            HtmlElement officeType = null;
            // The checkname attribute lookup is tried first and the name lookup only if it fails;
            // grade, partition and the payment inputs use the same two-step fallback.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "select", "checkname", "officeType", out officeType) ||
                ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "officeType", out officeType))
            {
                foreach (HtmlElement child in officeType.GetElementsByTagName("option"))
                {
                    if (FFHelper.ContainsString(child.HTML, "selected"))
                    {
                        data.OfficeData.Type = child.Text.Trim();
                        break;
                    }
                }
            }
            HtmlElement officeLevel = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "select", "checkname", "officeLevel", out officeLevel) ||
                ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "officeLevel", out officeLevel))
            {
                foreach (HtmlElement child in officeLevel.GetElementsByTagName("option"))
                {
                    if (FFHelper.ContainsString(child.HTML, "selected"))
                    {
                        data.OfficeData.PropertyGrade = child.Text.Trim();
                        break;
                    }
                }
            }

            HtmlElement floorType = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "select", "floorType", ref floorType))
            {
                foreach (HtmlElement child in floorType.GetElementsByTagName("option"))
                {
                    if (FFHelper.ContainsString(child.HTML, "selected"))
                    {
                        // The selected floor-type text is stored in Jzjg.
                        data.Jzjg = child.Text;
                        break;
                    }
                }
            }

            // Builds "floor/total" text for the floor parser, with 0 raised to 1: "0" and "20"
            // give "1/20". Only the total found gives "20", only the floor gives "5/", and neither
            // gives an empty string. TryParseHouseFloor is called in every case.
            string loucengStr = string.Empty;
            //suoZaiLouCeng 
            HtmlElement suoZaiLouCeng = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "suoZaiLouCeng", out suoZaiLouCeng) ||
                ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "floor", out suoZaiLouCeng))
            {
                string proFloor = suoZaiLouCeng.GetAttributeString("value", "").Trim();
                if (proFloor == "0")
                {
                    proFloor = "1";
                }
                loucengStr = proFloor + "/";
            }

            //zongLouCeng               
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "zongLouCeng", out suoZaiLouCeng) ||
                ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "allFloor", out suoZaiLouCeng))
            {
                string floornum = suoZaiLouCeng.GetAttributeString("value", "").Trim();
                if (floornum == "0")
                {
                    floornum = "1";
                }
                loucengStr += floornum;
            }
            PerDataExtracter.TryParseHouseFloor(loucengStr, ref data);

            //mianJi
            HtmlElement mianJi = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out mianJi))
            {
                string areaStr = mianJi.GetAttributeString("value", "").Trim();
                // Must run before the price section, which multiplies by data.BuildArea.
                PerDataExtracter.TryParseBuildArea(areaStr, ref data);
            }

            //装修情况
            HtmlElement zhuangxiuqingkuang = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "zhuangXiuQingKuang", out zhuangxiuqingkuang))
            {
                foreach (HtmlElement child in zhuangxiuqingkuang.GetElementsByTagName("option"))
                {
                    if (FFHelper.ContainsString(child.HTML, "selected"))
                    {
                        // The option text goes through ClearHTML before it is stored.
                        data.FitmentType = FFHelper.ClearHTML(child.Text);
                        break;
                    }
                }
            }

            //分割
            HtmlElement partitionElement = null;
            // Value 1 and checked, or another value and unchecked, gives true. Value 1 and
            // unchecked, or another value and checked, gives false. A checked input with value "0"
            // therefore yields false.
            if(ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "partition",
                 out partitionElement) || 
                ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "partition",
                 out partitionElement))
            {
                string partitionValue = partitionElement.GetAttributeString("value", "").Trim();
                if (FFHelper.EqualsString(partitionValue, "1"))
                {
                    if (FFHelper.ContainsString(partitionElement.HTML, "checked"))
                    {
                        data.IsDivisi = true;
                    }
                    else
                    {
                        data.IsDivisi = false;
                    }
                }
                else
                {
                    if (FFHelper.ContainsString(partitionElement.HTML, "checked"))
                    {
                        data.IsDivisi = false;
                    }
                    else
                    {
                        data.IsDivisi = true;
                    }
                }

            }

            //配套  OfficeData.BaseService 
            data.RentData.HouseHave.Clear();
            HtmlElement divSelect = null;
            // A label counts as ticked only when its markup contains checked inside double quotes.
            // The label whose text contains 全部 is skipped, and the rest are appended to
            // OfficeData.BaseService, which is not cleared here.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "publish-checkboxwrap", ref divSelect))
            {
                foreach (HtmlElement child in divSelect.GetElementsByTagName("label"))
                {
                    if (FFHelper.ContainsString(child.HTML, "\"checked\""))
                    {
                        if (FFHelper.ContainsString(child.Text, "全部"))
                        {
                            continue;
                        }
                        data.OfficeData.BaseService.Add(child.Text.Trim());
                    }
                }
            }

            //-----------------processing商铺类型----------------------------------------------
            if (data.SubType == HouseDataSubType.Supermarket)
            {
                // This block runs only for SubType Supermarket, which this method never sets
                // itself; the shop type select is looked up by name and then by tag.
                HtmlElement jiaopaoType = null;
                if(ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "jpType", out jiaopaoType)
                    || OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "select", "jpType", ref jiaopaoType))
                {
                    foreach (HtmlElement child in jiaopaoType.GetElementsByTagName("option"))
                    {
                        // Here an option counts only when its selected attribute equals
                        // "selected", not when the word merely appears in the markup.
                        if (FFHelper.EqualsString(child.GetAttributeString("selected", ""), "selected"))
                        {
                            data.ShopData.Type = child.Text.Trim();
                            break;
                        }
                    }
                }

                //营业状况
                HtmlElement status = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "input", "status", ref status))
                {
                    string yystate = status.GetAttributeString("value", "");
                    // Status 1 and 2 map to two fixed state texts; any other value leaves State as
                    // it was.
                    if (FFHelper.EqualsString(yystate, "1"))
                    {
                        data.ShopData.State = "营业中";
                    }
                    else if (FFHelper.EqualsString(yystate, "2"))
                    {
                        data.ShopData.State = "空铺";
                    }
                }

                //行业类别
                HtmlElement shopIndustry = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "select", "industrytype", ref shopIndustry))
                {
                    foreach (HtmlElement child in shopIndustry.GetElementsByTagName("option"))
                    {
                        if (FFHelper.ContainsString(child.HTML, "selected"))
                        {
                            data.ShopData.ShopIndustry = child.Text.Trim();
                            break;
                        }
                    }
                }
                HtmlElement shopIndustry1 = null;
                // The second industry select is looked up with its key wrapped in double quotes,
                // unlike the industrytype lookup above, and fills ShopIndustry1.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "select", "\"industry\"", ref shopIndustry1))
                {
                    foreach (HtmlElement child in shopIndustry1.GetElementsByTagName("option"))
                    {
                        if (FFHelper.ContainsString(child.HTML, "selected"))
                        {
                            data.ShopData.ShopIndustry1 = child.Text.Trim();
                            break;
                        }
                    }
                }

                //门面宽
                HtmlElement mianmiankuan = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "input", "faceWidth", ref mianmiankuan))
                {
                    string kuanStr = mianmiankuan.GetAttributeString("value", "").Trim();
                    // float.TryParse writes 0 when the text does not parse, so a present but blank
                    // input clears Width; height, depth and rental income behave the same way.
                    float.TryParse(kuanStr, out data.ShopData.Width);
                }
                //层高
                HtmlElement chenggao = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "input", "floorHigh", ref chenggao))
                {
                    string gaoStr = chenggao.GetAttributeString("value", "").Trim();
                    float.TryParse(gaoStr, out data.ShopData.Height);
                }
                //进深
                HtmlElement jinshen = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "input", "spatialDepth", ref jinshen))
                {
                    string deepStr = jinshen.GetAttributeString("value", "").Trim();
                    float.TryParse(deepStr, out data.ShopData.Deep);
                }

                //配套 
                data.ShopData.BaseService.Clear();
                HtmlElement divshopSelect = null;
                // Shop services are cleared and rebuilt from the same checkbox wrapper.
                // ContainsString receives both a quoted and a space-delimited checked pattern, and
                // no 全部 label is skipped here.
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Class, "div", "publish-checkboxwrap", ref divshopSelect))
                {
                    foreach (HtmlElement child in divshopSelect.GetElementsByTagName("label"))
                    {
                        if (FFHelper.ContainsString(child.HTML, "\"checked\"", " checked "))
                        {
                            data.ShopData.BaseService.Add(child.Text.Trim());
                        }
                    }
                }

                //租金收入
                HtmlElement expectRentalIncome = null;
                // Found by name; the trimmed value is parsed into RentalIncome.
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "expectRentalIncome", out expectRentalIncome))
                {
                    string rentIncomeStr = expectRentalIncome.GetAttributeString("value", "").Trim();
                    float.TryParse(rentIncomeStr, out data.ShopData.RentalIncome);
                }

                //商铺名称
                HtmlElement shopName = null;
                if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.None, "input", "shopName", ref shopName))
                {
                    // For shops the shop name replaces the AreaName taken from officeName.
                    data.AreaName = shopName.GetAttributeString("value", "").Trim();
                }
            }
            //-----------------end processing商铺类型----------------------------------------

            //价格
            if (data.DataType == HouseDataType.Rent)
            {
                HtmlElement priceElement = null;
                // TryParsePrice stores into data, and the unit select below then scales that
                // stored price.
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "rentPrice", out priceElement))
                {
                    string priceStr = priceElement.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParsePrice(priceStr, ref data);
                }

            
                //单位             元/年/㎡
                HtmlElement danWeiElement = null;
                // The unit select is found under either of two names, jiageDanwei first.
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "jiageDanwei", out danWeiElement) 
                    || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "rentUnit", out danWeiElement))
                {
                    foreach (HtmlElement child in danWeiElement.GetElementsByTagName("option"))
                    {
                        if (FFHelper.ContainsString(child.HTML, "selected"))
                        {
                            string danweiValue = child.GetAttributeString("value", "").Trim();
                            // Unit 1 keeps the price. Unit 2 multiplies by area and 30 and sets
                            // IsResidence, so 2 with an area of 100 gives 6000. Unit 3 multiplies
                            // by area and adds the Per flag, and other codes keep the price. The
                            // break after the switch stops at the first selected option.
                            switch (danweiValue)
                            {
                                case "1":
                                    break;
                                case "2":
                                    data.IsResidence = true;
                                    data.Price = data.Price * data.BuildArea * 30;
                                    break;
                                case "3":
                                    data.HouseExtType |= HouseExtType.Per;
                                    data.Price = data.Price * data.BuildArea;
                                    break;
                            }//end of 出租方式select;
                            break;
                        }
                    }
                }
            }
            else
            {
                HtmlElement priceElement = null;
                // Sale price comes from the salePrice_normal input only.
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "salePrice_normal", out priceElement))
                {
                    string priceStr = priceElement.GetAttributeString("value", "").Trim();
                    PerDataExtracter.TryParsePrice(priceStr, ref data);
                }
                // Runs whether or not the sale price input was found and turns a unit price into a
                // total: 15000 with an area of 80 gives 1200000. A BuildArea of 0 zeroes the
                // price.
                data.Price = data.Price * data.BuildArea;
            }

            //押付方式    押一付多
            HtmlElement monthsOfPayElement = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "monthsOfPay", out monthsOfPayElement) ||
                ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "name", "monthsOfPay", out monthsOfPayElement))
            {
                string value = monthsOfPayElement.GetAttributeString("value", "").Trim();
                // A non-numeric value leaves PayNum at 0, because TryParse writes 0 on failure.
                int.TryParse(value, out data.RentData.Payment.PayNum);

            }//end

            //支付方式   押1付1
            HtmlElement monthsOfDeposit = null;
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "monthsOfDeposit", out monthsOfDeposit) ||
                ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "name", "monthsOfDeposit", out monthsOfDeposit))
            {
                string value = monthsOfDeposit.GetAttributeString("value", "").Trim();
                // Same rule as for PayNum: an unparsable value sets DepositNum to 0.
                int.TryParse(value, out data.RentData.Payment.DepositNum);
            }//end

            HtmlElement titleElement = null;
            //title
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out titleElement))
            {
                data.Title = titleElement.GetAttributeString("value", "").Trim();
            }
            //描述
            HtmlElement content = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Id, "textarea", "kdedit", ref content))
            {
                // Stored as inner HTML, so markup from the editor is kept.
                data.Content = content.InnerHtml.Trim();
            }

            //解析图片
            string js = string.Empty;
            // The start marker includes "'", like the two later markers. The JSON decode
            // therefore sees the same kind of text for this list as for the others.
            if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out js))
            {
                // Each script variable holds a JSON array of objects with a src entry; a non-array
                // result is skipped, but an item without src throws. Room pictures go to the
                // general list, and js is reused for the next two extractions.
                ArrayList list = JSON.JsonDecode(js) as ArrayList;
                if (list != null)
                {
                    foreach (object o in list)
                    {
                        Hashtable h = o as Hashtable;
                        string sSmallFileName = h["src"].ToString();
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = sSmallFileName;
                        houseImage.ImageType = HouseImageEnum.Img;
                        data.Images.Add(houseImage);
                    }
                }
            }
            // Model pictures are added to the house-type images.
            if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out js))
            {
                ArrayList list = JSON.JsonDecode(js) as ArrayList;
                if (list != null)
                {
                    foreach (object o in list)
                    {
                        Hashtable h = o as Hashtable;
                        string sSmallFileName = h["src"].ToString();
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = sSmallFileName;
                        houseImage.ImageType = HouseImageEnum.Type;
                        data.HouseTypeImages.Add(houseImage);
                    }
                }
            }
            // Outside pictures are added to the area images; all three lists are appended to and
            // never cleared in this method.
            if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out js))
            {
                ArrayList list = JSON.JsonDecode(js) as ArrayList;
                if (list != null)
                {
                    foreach (object o in list)
                    {
                        Hashtable h = o as Hashtable;
                        string sSmallFileName = h["src"].ToString();
                        HouseImage houseImage = new HouseImage();
                        houseImage.Image = sSmallFileName;
                        houseImage.ImageType = HouseImageEnum.Area;
                        data.AreaImages.Add(houseImage);
                    }
                }
            }
        }
    }
}
