/*
 * Fills a HouseData record from a scraped listing page. GetData picks a per-template parser from
 * the browser context's spider type and template number, and for rent and sell listings it then
 * runs ParseTrackParams as a second pass. That pass uses TryGetTrackParams to pull one item per
 * key out of a JSON object assigned in the page's script, and hands each item to small helpers for
 * floor, area, price, house type, publisher and community. The price, area and house-type helpers
 * write only while their field is still zero, so values the template parser already found take
 * precedence. Errors are logged through RemindLogManager instead of being thrown, so a missing
 * item leaves the other fields as they were filled.
 */
using System;
using HouseClient.WebInfoExtracter;
using System.Web;
using System.Collections;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_House
    {
        /// <summary>
        /// Dispatches on SpiderType. houseData is passed by ref all the way down, so the template
        /// parser and the track-param helpers fill the same record.
        /// </summary>
        public static void GetData(CollectContext context, TC58BrowserContext browserContext, ref HouseData houseData)
        {
            switch (browserContext.SpiderType)
            {
                #region 出租
                // DataType and RentType must be set before ParseTrackParams runs, because
                // GetHouseFloor and GetBuildArea choose their lookup keys from them.
                case SpiderType.ToRent:
                    houseData.SubType = HouseDataSubType.Normal;
                    houseData.DataType = HouseDataType.Rent;
                    houseData.RentData.RentType = browserContext.RentType;

                    //普通住房
                    switch (browserContext.DataTemplateNO)
                    {
                        // Templates 1 and 3 share one parser. Template 2 and any unlisted number
                        // match no case, so only the track-param pass fills data.
                        case 1:
                        case 3:
                            TC58Browser_House_Rent_Template3.GetDetailResult(context, ref houseData);
                            break;
                        case 4:
                            TC58Browser_House_Rent_Template4.GetDetailResult(context, ref houseData);
                            break;
                        case 5:
                            TC58Browser_House_Rent_Template5.GetDetailResult(context, ref houseData);
                            break;
                        case 6:
                            TC58Browser_House_Rent_Template6.GetDetailResult(context, ref houseData);
                            break;
                        case 7:
                            TC58Browser_House_Rent_Template7.GetDetailResult(context, ref houseData);
                            break;
                        case 8:
                            TC58Browser_House_Rent_Gongyu_Template1.GetDetailResult(context, ref houseData);
                            break;
                        case 9:
                            TC58Browser_House_Rent_Gongyu_Template2.GetDetailResult(context, ref houseData);
                            break;
                    }

                    // Runs after the template parser, so its zero checks see what the page markup
                    // already supplied.
                    ParseTrackParams(context, ref houseData);
                    break;
                #endregion

                #region 出售
                // With DataType set to Sell, GetHouseType returns early and GetBuildArea reads
                // nothing.
                case SpiderType.ToSell:
                    houseData.SubType = HouseDataSubType.Normal;
                    houseData.DataType = HouseDataType.Sell;

                    // Template numbers other than 1 and 2 fall through to the track-param pass
                    // alone.
                    switch (browserContext.DataTemplateNO)
                    {
                        case 1:
                            TC58Browser_House_Sell_Template1.GetDetailResult(context, ref houseData);
                            break;
                        case 2:
                            TC58Browser_House_Sell_Template2.GetDetailResult(context, ref houseData);
                            break;
                    }

                    ParseTrackParams(context, ref houseData);
                    break;
                #endregion

                #region 求租
                // These branches set no SubType or DataType here and skip ParseTrackParams.
                case SpiderType.ToHire:
                    TC58Browser_House_ToHire.GetDetailResult(context, ref houseData);
                    break;
                #endregion

                #region 求购
                case SpiderType.ToBuy:
                    TC58Browser_House_ToBuy.GetDetailResult(context, ref houseData);
                    break;
                #endregion

                #region 商铺信息
                // Shop listings leave houseData untouched.
                case SpiderType.ToShop:
                    break;
                #endregion
            }
        }

        /// <summary>
        /// 解析详情跟踪参数
        /// </summary>
        /// <param name="context"></param>
        /// <param name="houseData"></param>
        public static void ParseTrackParams(CollectContext context, ref HouseData houseData)
        {
            try
            {
                object o = null;

                // The _trackParams item is cast straight to ArrayList. Any other type throws into
                // the outer catch, which also skips every key after it.
                if (TryGetTrackParams(context, "_trackParams", out o))
                {
                    GetHouseFloor(context, (ArrayList)o, ref houseData);
                    GetBuildArea((ArrayList)o, ref houseData);
                }

                if (TryGetTrackParams(context, "supplycount", out o))
                {
                    // supplycount may arrive either as a decoded Hashtable or as raw text. Text is
                    // decoded again as JSON, and a decode failure leaves supplycount null.
                    Hashtable supplycount = o as Hashtable;
                    if (supplycount == null)
                    {
                        try
                        {
                            supplycount = JSON.JsonDecode(o.ToString()) as Hashtable;
                        }
                        catch
                        { }
                    }

                    // The raw string is passed too, so GetPrice can still find MinPrice by
                    // substring when supplycount is null.
                    GetPrice(o.ToString(), supplycount, ref houseData);
                    // With a null supplycount, GetHouseType's lookup throws only if it gets past
                    // its checks, and its own catch logs the error.
                    GetHouseType(supplycount, ref houseData);
                }

                if (TryGetTrackParams(context, "personal", out o))
                {
                    GetUser(o, ref houseData);
                }

                // Each TryGetTrackParams call cuts and decodes the page JSON again. A null xiaoqu
                // makes GetAreaName do nothing.
                if (TryGetTrackParams(context, "xiaoqu", out o))
                {
                    Hashtable xiaoqu = o as Hashtable;
                    if (xiaoqu == null)
                    {
                        try
                        {
                            xiaoqu = JSON.JsonDecode(o.ToString()) as Hashtable;
                        }
                        catch
                        { }
                    }

                    GetAreaName(xiaoqu, ref houseData);
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("ParseTrackParams error.", ex);
            }
        }

        /// <summary>
        /// 价格
        /// </summary>
        /// <param name="supplycountStr"></param>
        /// <param name="supplycount"></param>
        /// <param name="houseData"></param>
        public static void GetPrice(string supplycountStr, Hashtable supplycount, ref HouseData houseData)
        {
            try
            {
                // A price already set by the template parser is kept.
                if (houseData.Price <= 0)
                {
                    string minprice = string.Empty;

                    //如果是通过浏览器大字典取值
                    if (supplycount == null)
                    {
                        minprice = string.Empty;
                        // Tries two text forms in turn: single-quoted 'MinPrice':'2500' ending at
                        // the next quote, then JSON "MinPrice":2500, ending at the comma. Either
                        // form yields "2500", which parses to 2500.
                        if (FFHelper.TrySubString1(supplycountStr, @"'MinPrice':'", @"'", out minprice))
                        { }
                        else if (FFHelper.TrySubString1(supplycountStr, @"""MinPrice"":", @",", out minprice))
                        { }

                        // float.TryParse writes 0 when minprice is not a number, so an unmatched
                        // string leaves Price at 0.
                        float.TryParse(minprice, out houseData.Price);
                        return;
                    }
                    //如果是其他情况是直接取supplycount
                    else
                    {
                        // A missing paramdata or MinPrice throws before TryParse, so the catch
                        // logs and Price stays unchanged.
                        Hashtable paramdata = supplycount[@"paramdata"] as Hashtable;
                        minprice = paramdata[@"MinPrice"].ToString();
                        float.TryParse(minprice, out houseData.Price);
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("GetPrice error.", ex);
            }
        }

        /// <summary>
        /// 户型
        /// </summary>
        /// <param name="supplycount"></param>
        /// <param name="houseData"></param>
        public static void GetHouseType(Hashtable supplycount, ref HouseData houseData)
        {
            try
            {
                // Runs only when room, office and toilet counts are all still zero.
                if (houseData.HouseType.RoomCount == 0
                    && houseData.HouseType.OfficeCount == 0 && houseData.HouseType.ToiletCount == 0
                    )
                {
                    // Sale listings never take their house type from the track params.
                    if (houseData.DataType == HouseDataType.Sell)
                    {
                        return;
                    }

                    Hashtable paramdata = supplycount[@"paramdata"] as Hashtable;
                    string huxingshi = paramdata[@"huxingshi"].ToString();
                    string huxingting = paramdata[@"huxingting"].ToString();
                    string huxingwei = paramdata[@"huxingwei"].ToString();

                    // Builds layout text such as "2室1厅1卫" from huxingshi=2, huxingting=1,
                    // huxingwei=1 and reuses the shared layout parser.
                    PerDataExtracter.TryParseHouseType1(string.Format("{0}室{1}厅{2}卫", huxingshi, huxingting, huxingwei), ref houseData);
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("GetHouseType error.", ex);
            }
        }

        /// <summary>
        /// 楼层
        /// </summary>
        /// <param name="_trackParams"></param>
        /// <param name="houseData"></param>
        public static void GetHouseFloor(CollectContext context, ArrayList _trackParams, ref HouseData houseData)
        {
            bool floorNumExit = false;

            // These keys are matched against each entry's "I" field. The pair is chosen in three
            // ways: sale, whole-house rent, or any other rent.
            string keyPre = "1085", keyFloorNum = "1577";
            if (houseData.DataType == HouseDataType.Sell)
            {
                keyPre = "1085"; keyFloorNum = "1577";
            }
            else
            {
                if (houseData.RentData.RentType == RentType.AllHouse)
                {
                    keyPre = "1020"; keyFloorNum = "1596";
                }
                else
                {
                    keyPre = "1062"; keyFloorNum = "1608";
                }
            }

            try
            {
                // Each entry is expected to be a Hashtable holding "I" and "V". A non-Hashtable
                // entry makes _item null and throws, which ends the loop with a log.
                foreach (object item in _trackParams)
                {
                    Hashtable _item = item as Hashtable;

                    string value = _item[@"V"] == null ? "" : _item[@"V"].ToString();
                    string key = _item[@"I"] == null ? "" : _item[@"I"].ToString();

                    if (FFHelper.EqualsString(key, keyPre))
                    {
                        floorNumExit = true;
                        // Unlike price and area, ProFloor is overwritten whatever it held. A later
                        // matching entry wins, and a non-numeric value sets it to 0.
                        int.TryParse(value, out houseData.HouseFloor.ProFloor);
                    }

                    if (FFHelper.EqualsString(key, keyFloorNum))
                    {
                        // FloorNum follows the same rule: the last match wins, and unparseable
                        // text gives 0.
                        int.TryParse(value, out houseData.HouseFloor.FloorNum);
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("GetHouseFloor error.", ex);
            }
        }

        /// <summary>
        /// 建面积
        /// </summary>
        /// <param name="_trackParams"></param>
        /// <param name="houseData"></param>
        public static void GetBuildArea(ArrayList _trackParams, ref HouseData houseData)
        {
            try
            {
                // Only fills an area the template parser did not find.
                if (houseData.BuildArea <= 0)
                {
                    string buildArea = "";
                    // For sales the key stays empty and no entry is scanned, so BuildArea keeps
                    // its value.
                    if (houseData.DataType == HouseDataType.Sell)
                    {
                        buildArea = "";
                    }
                    else
                    {
                        if (houseData.RentData.RentType == RentType.AllHouse)
                        {
                            // The rent key choice mirrors the whole-house and other-rent split in
                            // GetHouseFloor.
                            buildArea = "1025";
                        }
                        else
                        {
                            buildArea = "1049";
                        }

                        foreach (object item in _trackParams)
                        {
                            Hashtable _item = item as Hashtable;

                            string value = _item[@"V"] == null ? "" : _item[@"V"].ToString();
                            string key = _item[@"I"] == null ? "" : _item[@"I"].ToString();

                            if (FFHelper.EqualsString(key, buildArea))
                            {
                                // A non-numeric "V" sets BuildArea to 0, and the last matching
                                // entry wins.
                                float.TryParse(value, out houseData.BuildArea);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)  
            {
                RemindLogManager.Error("GetBuildArea error.", ex);
            }
        }

        /// <summary>
        /// 发布人
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="houseData"></param>
        public static void GetUser(object obj, ref HouseData houseData)
        {
            // An item that is not a Hashtable is ignored. A missing userName throws, and
            // ParseTrackParams logs it.
            Hashtable personal = obj as Hashtable;
            if (personal != null)
            {
                houseData.CustomerData.Customer = personal[@"userName"].ToString();
            }
        }

        /// <summary>
        /// 小区
        /// </summary>
        /// <param name="xiaoqu"></param>
        /// <param name="houseData"></param>
        public static void GetAreaName(Hashtable xiaoqu, ref HouseData houseData)
        {
            if (xiaoqu != null)
            {
                houseData.AreaName = xiaoqu["name"].ToString();
                // Names containing "暂无" are cleared, but coordinates are still stored.
                if (FFHelper.ContainsString(houseData.AreaName, "暂无"))
                {
                    houseData.AreaName = string.Empty;
                }

                string lat = xiaoqu["lat"].ToString();
                string lon = xiaoqu["lon"].ToString();
                // MapInfo is "lat,lon" in that order; for example, lat 31.2 and lon 121.5 give
                // "31.2,121.5".
                houseData.MapInfo = string.Format("{0},{1}", lat, lon);
            }
        }

        /// <summary>
        /// 从浏览器的跟踪参数中取得指定的项
        /// </summary>
        /// <param name="context"></param>
        /// <param name="key"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool TryGetTrackParams(CollectContext context, string key, out object item)
        {
            item = null;

            try
            {
                string __json4fe = string.Empty;
                // Takes the script text between the assignment "____json4fe =" and the first later
                // "____json4fe." property access, which holds the object literal.
                if (FFHelper.TrySubString1(context.Html, "____json4fe =", "____json4fe.", out __json4fe))
                {
                    if (FFHelper.TrySubString1(__json4fe, "____json4fe", "", out __json4fe))
                    {
                        // Strips leftover variable-name, "=" and "var" tokens so that only the
                        // object literal reaches the JSON decoder.
                        __json4fe = FFHelper.ClearStrings(__json4fe, "____json4fe", "=", "var");
                        Hashtable dic = JSON.JsonDecode(__json4fe) as Hashtable;
                        // A Hashtable returns null for an absent key. A decode that yields no
                        // Hashtable throws and is logged.
                        item = dic[key];
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("TryGetTrackParams error.", ex);
            }

            // Returns false if the markers are not found, decoding fails, or the key is absent or
            // holds null.
            return item != null;
        }
    }
}
