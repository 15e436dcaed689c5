/*
 * Fills a HouseData record for a shop listing from the listing's edit-form page: it reads the
 * form's inputs, selected options, textareas and checked labels, plus JSON image arrays embedded
 * in the page script. GetDetailResult does all the work in one pass, and GetEle is its fallback
 * lookup for the shop-type select when matching by name fails. The order of steps matters:
 * DataType is decided first, because rent prices are converted by unit only when it is Shop_Rent.
 * BuildArea is parsed before the price, because two of the unit conversions multiply by it. Fields
 * whose controls are absent keep whatever value the caller's data already held.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using HouseClient.WebInfoExtracter;

using Openlab.Utils.Html;

namespace HouseClient.Collect.Website
{	
	/// <summary>
	/// Exposes a single static entry point, so it keeps no state between calls; everything goes
	/// into the HouseData passed by reference.
	/// </summary>
	public class Threeweb_EditHouse_Template_hug_shop
	{
		/// <summary>
		/// Each lookup is independent and only writes its field on success, so a partly rendered
		/// page still yields whatever fields were found.
		/// </summary>
		public static void GetDetailResult(CollectContext context, ref HouseData data)
		{
			#region 抓取数据

            HtmlElement ele = null;
            // Rent versus sale is decided only from whether the form container's markup contains
            // "出租"; if the container is missing, DataType is left as it came in, and that value
            // still governs the price conversion further down.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.AttributeContain, "div", "ui-form", ref ele))
            {
                if (FFHelper.ContainsString(ele.HTML, "出租"))
                {
                    data.DataType = HouseDataType.Shop_Rent;
                }
                else
                {
                    data.DataType = HouseDataType.Shop_Sell;
                }
            }

            HtmlElement htmlEle_Bianhao = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "bianHao", ref htmlEle_Bianhao))    //编号
            {
                data.HouseCode = htmlEle_Bianhao.GetAttributeString("value", "").Trim();
            }


            HtmlElement htmlEle_Type = null;
            // Two lookup helpers are tried by name, and if both fail the select is found by its
            // checkname attribute through GetEle; the empty if-body exists only so the else branch
            // can hold that fallback.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "jpType", out htmlEle_Type)   
			|| OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "select", "jpType", ref htmlEle_Type))  //商铺类型
            { 
            }
            else
            {
                htmlEle_Type = GetEle("select", context, "checkname", "jpType");
            }
            if (htmlEle_Type != null)
            {
                foreach (HtmlElement htmlOption in htmlEle_Type.GetElementsByTagName("option"))
                {
                    HtmlElement option = htmlOption;

                    // Here an option counts as chosen only when its selected attribute's value
                    // equals "selected", while the later selects only look for the word anywhere
                    // in the option markup.
                    if (FFHelper.EqualsString(option.GetAttributeString("selected", ""), "selected"))
                    {
                        data.ShopData.Type = option.Text.Trim();
                        break;
                    }
                }
            }

            HtmlElement htmlEle_State = null;
            // The status input holds a code: "1" becomes the operating label and "2" the vacant
            // label; any other value leaves State unchanged.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "status", ref htmlEle_State)) //商铺状态
            {
                string state = htmlEle_State.GetAttributeString("value", "");
                if (FFHelper.EqualsString(state, "1"))
                {
                    data.ShopData.State = "营业中";
                }
                else if (FFHelper.EqualsString(state, "2"))
                {
                    data.ShopData.State = "空铺";
                }
            }

            HtmlElement htmlEle_ShopIndustry = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "select", "industrytype", ref htmlEle_ShopIndustry))  //商铺所在行业
            {
                foreach (HtmlElement htmlOption in htmlEle_ShopIndustry.GetElementsByTagName("option"))
                {
                    HtmlElement option = htmlOption;

                    if (FFHelper.ContainsString(option.HTML, "selected"))
                    {
                        data.ShopData.ShopIndustry = option.Text.Trim();
                        break;
                    }
                }
            }

            HtmlElement htmlEle_ShopIndustry1 = null;
            // The name passed here includes literal quote characters, unlike the other lookups, so
            // this search differs from the "industrytype" one above; its result goes to
            // ShopIndustry1, separate from ShopIndustry.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "select", "\"industry\"", ref htmlEle_ShopIndustry1)) //商铺所在行业
            {
                foreach (HtmlElement htmlOption in htmlEle_ShopIndustry1.GetElementsByTagName("option"))
                {
                    HtmlElement option = htmlOption;

                    if (FFHelper.ContainsString(option.HTML, "selected"))
                    {
                        data.ShopData.ShopIndustry1 = option.Text.Trim();
                        break;
                    }
                }
            }

            #region floor
            // Builds a "current/total" string for the floor parser, e.g. current 3 and total 10
            // give "3/10". If only the total is found the string is "10"; if only the current
            // floor is found it is "3/".
            string sfloor = string.Empty;
            HtmlElement htmlEle_Floor = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "suoZaiLouCeng", out htmlEle_Floor))  //所在楼层
            {
                sfloor = htmlEle_Floor.GetAttributeString("value", "").Trim() + "/";
            }

            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "zongLouCeng", out htmlEle_Floor))
            {
                sfloor += htmlEle_Floor.GetAttributeString("value", "").Trim();
            }

            PerDataExtracter.TryParseHouseFloor(sfloor, ref data);
            #endregion

            #region 面积

            string sarea = string.Empty;
            HtmlElement htmlEle_Area = null;
            // BuildArea must be set here before the price block, because the per-area rent units
            // multiply by it.
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "mianJi", out htmlEle_Area)) //面积
            {
                sarea = htmlEle_Area.GetAttributeString("value", "").Trim();
                PerDataExtracter.TryParseBuildArea(sarea, ref data);
            }
            #endregion

            #region 宽高深
            HtmlElement htmlEle_Width = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "faceWidth", ref htmlEle_Width))    //面宽
            {
                sarea = htmlEle_Width.GetAttributeString("value", "").Trim();
                // float.TryParse assigns 0 to its out argument when parsing fails, so an empty or
                // non-numeric input writes 0 into Width rather than leaving the old value; the
                // same holds for Height and Deep below.
                float.TryParse(sarea, out data.ShopData.Width);
            }

            HtmlElement htmlEle_Height = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "floorHigh", ref htmlEle_Height)) //层高
            {
                sarea = htmlEle_Height.GetAttributeString("value", "").Trim();
                float.TryParse(sarea, out data.ShopData.Height);
            }

            HtmlElement htmlEle_Deep = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "spatialDepth", ref htmlEle_Deep))  //空间深度
            {
                sarea = htmlEle_Deep.GetAttributeString("value", "").Trim();
                float.TryParse(sarea, out data.ShopData.Deep);
            }
            #endregion

            #region 配套情况

            // The list is cleared first, so calling this again on the same data replaces the
            // service list instead of appending to it.
            data.ShopData.BaseService.Clear();
            HtmlElement htmlEle_BaseService = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.AttributeContain, "div", "publish-checkboxwrap", ref htmlEle_BaseService)) //配套情况
            {
                foreach (HtmlElement htmlServiceChild in htmlEle_BaseService.GetElementsByTagName("label"))
                {
                    // A label counts as ticked when its markup contains either a quoted "checked"
                    // or a space-delimited checked; its trimmed text is what gets stored.
                    if (FFHelper.ContainsString(htmlServiceChild.HTML, new string[] { "\"checked\"", " checked " }))
                    {
                        data.ShopData.BaseService.Add(htmlServiceChild.Text.Trim());
                    }
                }
            }
            #endregion

            #region 小区，所在区域

            HtmlElement htmlEle_Area1 = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "select", "zone", ref htmlEle_Area1))
            {
                foreach (HtmlElement htmlOption in htmlEle_Area1.GetElementsByTagName("option"))
                {
                    HtmlElement option = htmlOption;

                    if (FFHelper.ContainsString(option.HTML, "selected"))
                    {
                        // The zone and block option texts are stored untrimmed, unlike the other
                        // option values in this method.
                        sarea = option.Text;
                        data.Wymc = sarea;
                        break;
                    }
                }
            }

            HtmlElement htmlEle_CommName = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "select", "block", ref htmlEle_CommName))
            {
                foreach (HtmlElement htmlOption in htmlEle_CommName.GetElementsByTagName("option"))
                {
                    HtmlElement option = htmlOption;

                    if (FFHelper.ContainsString(option.HTML, "selected"))
                    {
                        sarea = option.Text;
                        data.CommName = sarea;
                        break;
                    }
                }
            }

            HtmlElement htmlEle_ShopName = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.Name, "input", "shopName", ref htmlEle_ShopName))
            {
                // The shopName input's value is stored in AreaName.
                data.AreaName = htmlEle_ShopName.GetAttributeString("value", "").Trim();
            }
            #endregion

            HtmlElement htmlEle_Addr = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "xiangXiDiZhi", out htmlEle_Addr))    //所在地
            {
                data.Address = htmlEle_Addr.GetAttributeString("value", "").Trim();
            }

            #region 百度地图

            string lngS = string.Empty;
            HtmlElement htmlEle_Lng = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.AttributeEquals, "input", "position_marker_map_lng", ref htmlEle_Lng))
            {
                lngS = htmlEle_Lng.GetAttributeString("value", "").Trim();
            }

            string latS = string.Empty;
            HtmlElement htmlEle_Lat = null;
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.AttributeEquals, "input", "position_marker_map_lat", ref htmlEle_Lat))
            {
                latS = htmlEle_Lat.GetAttributeString("value", "").Trim();
            }
            // MapInfo is always written, latitude first, e.g. "31.2,121.4"; when neither input is
            // found it becomes just ",".
            data.MapInfo = string.Format("{0},{1}", latS, lngS);
			#endregion
			
            #region 价格

            HtmlElement htmlEle_Price = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "jiaGe2", out htmlEle_Price) )
            {
                sarea = htmlEle_Price.GetAttributeString("value", "").Trim();
                // The price is parsed as entered; for rentals, the unit select below may rescale
                // it to a monthly total.
                PerDataExtracter.TryParsePrice(sarea, ref data);
            }
            
            // The unit conversion applies only to rentals, so a sale keeps the price exactly as
            // parsed.
            if (data.DataType == HouseDataType.Shop_Rent)
            {
                HtmlElement htmlEle_PriceDw = null;
                if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "jiageDanwei", out htmlEle_PriceDw)
                || ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "select", "rentUnit", out htmlEle_PriceDw))
                {
                    // Only the first option whose markup contains "selected" is used; the inner
                    // break after the switch ends the option loop once the unit is handled.
                    foreach (HtmlElement htmlOption in htmlEle_PriceDw.GetElementsByTagName("option"))
                    {
                        HtmlElement option = htmlOption;

                        if (FFHelper.ContainsString(option.HTML, "selected"))
                        {
                            sarea = option.GetAttributeString("value", "").Trim();

                            switch (sarea)
                            {
                                // Unit "1" leaves the parsed price as it is.
                                case "1":
                                    break;

                                case "2":
                                    data.IsResidence = true;
                                    // Unit "2" treats the price as per area per day, e.g. 5 × 100
                                    // area × 30 days = 15000, and marks the data with IsResidence.
                                    data.Price = data.Price * data.BuildArea * 30;
                                    break;

                                case "3":
                                    data.HouseExtType |= (int)HouseExtType.月租;
                                    // Unit "3" treats the price as per area per month, e.g. 50 ×
                                    // 100 area = 5000, and adds the monthly-rent flag into
                                    // HouseExtType.
                                    data.Price = data.Price * data.BuildArea;
                                    break;
                            }//switch
                            break;
                        }
                    }//foreach
                }
            }//"Shop_Rent"
            #endregion

            HtmlElement htmlEle_Lease = null;
            // Two checkname spellings are tried in turn, and the first match supplies the lease
            // term; its raw value is stored in School as it stands.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "rentTime", out htmlEle_Lease)	//可租年限
				|| ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "startRentLength", out htmlEle_Lease))
            {
                sarea = htmlEle_Lease.GetAttributeString("value", "").Trim();
                data.School = sarea;
            }

            HtmlElement htmlEle_Free = null;
            // The rent-free period likewise comes from either of two checkname values, and its raw
            // text is stored in MiddleSchool.
            if (ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "rentFreeMonths", out htmlEle_Free)	//免租期
            || ThreewebUtility.TryGetHtmlElementByAttribute(context.HtmlDocument, "input", "checkname", "freeRentLength", out htmlEle_Free))
            {
                sarea = htmlEle_Free.GetAttributeString("value", "").Trim();
                data.MiddleSchool = sarea;
            }
			
			HtmlElement htmlEle_Title = null;
            if (ThreewebUtility.TryGetHtmlElementByName(context.HtmlDocument, "input", "title", out htmlEle_Title))//标题
            {
                data.Title = htmlEle_Title.GetAttributeString("value", "").Trim();
            }

            HtmlElement htmlEle_Content = null;
            // Three textarea identifiers are tried in order, and the first hit wins; the
            // description is kept as inner HTML, so markup is preserved.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.AttributeEquals, "textarea", "kdedit", ref htmlEle_Content)
			|| OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.AttributeEquals, "textarea", "txt_1", ref htmlEle_Content)
			|| OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagName, "textarea", "content_fangyuanxiangqing", ref htmlEle_Content)) //经营状况
            {
                data.Content = htmlEle_Content.InnerHtml.Trim();
            }

            if (!string.IsNullOrEmpty(data.Content))
            {
                // Every occurrence of the highlight heading "房源亮点" is removed from the
                // description, and the result is trimmed again.
                data.Content = data.Content.Replace("房源亮点", "").Trim();
            }

            #region 抓图

            string s = string.Empty;

            // Each image group is a JSON array literal inside a single-quoted JavaScript string in
            // the raw page; the text between the opening marker and "';" is decoded, and each
            // element's "src" entry becomes one image.
            if (FFHelper.TrySubString1(context.Html, "var roomImages = '", "';", out s))   //室内图
            {
                // If the decoded value is not an ArrayList, for example when the string is not
                // valid JSON, the as-cast yields null and this group is skipped.
                ArrayList resultarrs = JSON.JsonDecode(s) as ArrayList;
                if (resultarrs != null)
                {
                    foreach (Object resultarr in resultarrs)
                    {
                        Object o = resultarr;
                        Hashtable objects = o as Hashtable;
                        string imgPath = objects["src"].ToString();
                        HouseImage img = new HouseImage();
                        img.Image = imgPath;
                        img.ImageType = HouseImageEnum.InHouseImage;
                        // Indoor images are appended to Images without clearing it first, so
                        // existing entries remain.
                        data.Images.Add(img);
                    }
                }
            }

            if (FFHelper.TrySubString1(context.Html, "var modelImages = '", "';", out s))   //主力图
            {
                ArrayList resultarrs = JSON.JsonDecode(s) as ArrayList;
                if (resultarrs != null)
                {
                    foreach (Object resultarr in resultarrs)
                    {
                        Object o = resultarr;
                        Hashtable objects = o as Hashtable;
                        string imgPath = objects["src"].ToString();
                        HouseImage img = new HouseImage();
                        img.Image = imgPath;
                        img.ImageType = HouseImageEnum.HouseTypeImage;
                        // Model or floor-plan images go to their own list, HouseTypeImages, with
                        // the HouseTypeImage kind.
                        data.HouseTypeImages.Add(img);
                    }
                }
            }

            if (FFHelper.TrySubString1(context.Html, "var outsideImages = '", "';", out s))  //室外图
            {
                ArrayList resultarrs = JSON.JsonDecode(s) as ArrayList;
                if (resultarrs != null)
                {
                    foreach (Object resultarr in resultarrs)
                    {
                        Object o = resultarr;
                        Hashtable objects = o as Hashtable;
                        string imgPath = objects["src"].ToString();
                        HouseImage img = new HouseImage();
                        img.Image = imgPath;
                        img.ImageType = HouseImageEnum.AreaImage;
                        // Outdoor images are added to AreaImages with the AreaImage kind.
                        data.AreaImages.Add(img);
                    }
                }
            }
            #endregion
			
			#endregion
		}

		/// <summary>
		/// Scans every element with the given tag in document order and returns the first whose
		/// attribute value equals attValue exactly; it returns null when none match.
		/// </summary>
		static HtmlElement GetEle(string tagName, CollectContext context, string attName, string attValue)
		{
			HtmlElement ele = null;
			List<HtmlElement> Inputs = context.HtmlDocument.GetElementsByTagName(tagName);
			foreach (HtmlElement input in Inputs)
			{
				// A missing attribute reads as an empty string, so it never matches a non-empty
				// attValue; the == comparison is ordinal and case-sensitive.
				if (input.GetAttributeString(attName,string.Empty)== attValue)
				{
					ele = input;
					break;
				}
			}
			return ele;
		}
	}
}
