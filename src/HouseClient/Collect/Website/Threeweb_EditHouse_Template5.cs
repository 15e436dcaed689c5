using System;
using System.Collections.Generic;
using HouseClient.WebInfoExtracter;
using System.Collections;
using System.Web;
using HouseClient.Collect.Import;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Static-only class; apart from the shared regex it keeps no state between calls, so all
    /// results go into the HouseData passed in.
    /// </summary>
    public class Threeweb_EditHouse_Template5
    {
        static Regex _Regex = new Regex(@"(?i)\\[uU]([0-9a-f]{4})");
        /// <summary>
        /// 编辑获取房源详细结果
        /// </summary>
        /// <param name="importBase"></param>
        /// <param name="context"></param>
        /// <param name="houseData"></param>
        public static void GetDetailResult(WebInfoImportBase importBase, CollectContext context, ref HouseData houseData)
        {
            // A fresh HouseUint keeps building, unit and room values from any earlier use of this
            // houseData from leaking in; GetUnitInfo may replace it again further down.
            houseData.UintInfo = new HouseUint();

            //http://jinjiang.anjuke.com/hug/A13856348?from=modify
            string id = string.Empty;
            // The id is everything after "/hug/"; for ".../hug/A123?from=modify" this gives
            // "A123?from=modify", and the next step cuts it at "?" to "A123".
            FFHelper.TrySubString1(context.PageUrl, "/hug/", "", out id);
            if (FFHelper.ContainsString(id, "?"))
            {
                FFHelper.TrySubString1(id, "", "?", out id);
            }

            // Rent versus sale is decided only by "/rent/" in the page URL; this flag picks the
            // config endpoint, the DataType, and through DataType the video endpoint later on.
            bool isRent = context.PageUrl.Contains("/rent/");

            // The server-time ticks make each sale config URL distinct; the rent URL below carries
            // no ticks and a fixed cateId of 11.
            string configUrl = string.Format("/ajax/house/publish/esf/config?houseId={0}&_={1}", id, HouseGlobal.SrvDateTime.Ticks);
            if (isRent)
            {
                configUrl = "/ajax/house/publish/zf/config?cateId=11&houseId=" + id;
            }
            // Resolving against the page URL keeps every request on the same host as the edit
            // page.
            configUrl = FFHelper.GetAbsoluteUrl(configUrl, context.PageUrl);
            // If the direct download returns null or empty, the same URL is fetched again through
            // HttpsProxyHelper; this two-step pattern repeats for every request in the file.
            var json = importBase.HousePost.PostHelper.DownloadString(configUrl);
            if (string.IsNullOrEmpty(json))
            {
                json = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper, configUrl, "utf-8");
            }

            // The escapes are decoded before JSON parsing so the Chinese label texts compare equal
            // to the literals in the branches below.
            json = _Regex.Replace(json, new MatchEvaluator(m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString()));

            // These casts sit outside any try, so a response that lacks data or data.attr throws
            // straight out of GetDetailResult.
            Hashtable data = (Hashtable)JSON.JsonDecode(json);

            Hashtable dataResult = (Hashtable)data["data"];

            Hashtable attrs = (Hashtable)dataResult["attr"];

            // DataType is set before the loop and read again when choosing the video endpoint.
            if (isRent)
            {
                houseData.DataType = HouseDataType.RentHouse;
            }
            else
            {
                houseData.DataType = HouseDataType.SaleHouse;
            }

            // Each entry is one form field holding text (label), value and sometimes enums
            // (code/label options). Hashtable order is not defined, so a branch that reads another
            // field's result, such as 建筑面积 reading RentType, sees it only if that field happened
            // to come earlier.
            foreach (DictionaryEntry de in attrs)
            {
                // Each attribute has its own try, so a failed int.Parse or a missing key drops
                // only that attribute; assignments made before the failure remain.
                try
                {
                    Hashtable attr = (Hashtable)de.Value;
                    // Entries without a label are skipped; value has no such check, so a null
                    // value throws and is logged by the catch below.
                    if (!attr.ContainsKey("text") || attr["text"] == null)
                    {
                        continue;
                    }
                    string text = attr["text"].ToString();
                    string value = attr["value"].ToString();



                    // Branches are tested in order and the first match wins. Some use
                    // ContainsString and some EqualsString, so "建筑面积" is taken by its own branch
                    // and never reaches the exact "面积" branch.
                    if (FFHelper.ContainsString(text, "新房/二手房"))
                    {
                        // Value "1" leaves IsNewHouse untouched; "2" marks the listing new and
                        // sets bit 0 of HouseExtType.
                        if (FFHelper.EqualsString(value, "1"))
                        {
                        }
                        else if (FFHelper.EqualsString(value, "2"))
                        {
                            houseData.IsNewHouse = true;
                            houseData.HouseExtType |= 1;
                        }
                    }
                    else if (FFHelper.ContainsString(text, "出租方式"))
                    {
                        // Only code "11" gives HezuRent; every other value, including empty, gives
                        // ZhengZu.
                        if (FFHelper.EqualsString(value, "11"))
                        {
                            houseData.RentData.RentType = RentType.HezuRent;
                        }
                        else
                        {
                            houseData.RentData.RentType = RentType.ZhengZu;
                        }
                    }
                    else if (FFHelper.ContainsString(text, "出租要求"))
                    {
                        // Only code "1" sets Restrict; other codes leave whatever value it already
                        // had.
                        if (value == "1")
                        {
                            houseData.RentData.Restrict = "只限女生";
                        }
                    }
                    else if (FFHelper.ContainsString(text, "付款方式"))
                    {
                        // Codes map to pay and deposit counts; for example "5" gives PayNum 3 and
                        // DepositNum 1, and "8" and "11" both give 6 and 0. Codes not listed, such
                        // as "7", leave Payment unchanged.
                        switch (value)
                        {
                            case "1":
                                houseData.RentData.Payment.PayNum = 1;
                                houseData.RentData.Payment.DepositNum = 1;
                                break;
                            case "2":
                                houseData.RentData.Payment.PayNum = 1;
                                houseData.RentData.Payment.DepositNum = 2;
                                break;
                            case "3":
                                houseData.RentData.Payment.PayNum = 2;
                                houseData.RentData.Payment.DepositNum = 1;
                                break;
                            case "4":
                                houseData.RentData.Payment.PayNum = 2;
                                houseData.RentData.Payment.DepositNum = 2;
                                break;
                            case "5":
                                houseData.RentData.Payment.PayNum = 3;
                                houseData.RentData.Payment.DepositNum = 1;
                                break;
                            case "6":
                                houseData.RentData.Payment.PayNum = 3;
                                houseData.RentData.Payment.DepositNum = 2;
                                break;
                            case "8":
                            case "11":
                                houseData.RentData.Payment.PayNum = 6;
                                houseData.RentData.Payment.DepositNum = 0;
                                break;
                            case "9":
                            case "12":
                                houseData.RentData.Payment.PayNum = 12;
                                houseData.RentData.Payment.DepositNum = 0;
                                break;
                            case "10":
                                houseData.RentData.Payment.PayNum = 6;
                                houseData.RentData.Payment.DepositNum = 1;
                                break;
                            case "13":
                                houseData.RentData.Payment.PayNum = 12;
                                houseData.RentData.Payment.DepositNum = 1;
                                break;
                        }

                    }
                    else if (FFHelper.EqualsString(text, "建筑面积"))
                    {
                        // UseArea is filled only when the rent type is ZhengZu at this point;
                        // float.Parse throws on a non-numeric value, which the loop's catch
                        // absorbs.
                        if (houseData.RentData.RentType == RentType.ZhengZu)
                        {
                            houseData.UseArea = float.Parse(value);
                        }
                    }
                    else if (FFHelper.ContainsString(text, "供暖"))
                    {
                        // Code "1" sets bit 11 (2048) and "2" sets bit 12 (4096); OR-ing keeps
                        // bits already set by other branches.
                        if (value == "1")
                        {
                            houseData.HouseExtType |= 1 << 11;
                        }
                        else if (value == "2")
                        {
                            houseData.HouseExtType |= 1 << 12;
                        }
                    }
                    else if (FFHelper.ContainsString(text, "小区Id"))
                    {

                        // The community id starts a second request to the community info endpoint,
                        // with the attribute value passed as uid.
                        string url = string.Format("/ajax/community/simpleInfo?type=esf&uid={0}&_={1}", value, HouseGlobal.SrvDateTime.Ticks);
                        url = FFHelper.GetAbsoluteUrl(url, context.PageUrl);

                        string json2 = importBase.HousePost.PostHelper.DownloadString(url);
                        if (string.IsNullOrEmpty(json2))
                        {
                            json2 = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper, url, "utf-8");
                        }

                        json2 = _Regex.Replace(json2, new MatchEvaluator(m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString()));

                        Hashtable data2 = (Hashtable)JSON.JsonDecode(json2);
                        Hashtable dataResult2 = (Hashtable)data2["data"];

                        // The field is split on "-" with empty parts removed; "A-B" gives Wymc "A"
                        // and CommName "B", a single part sets only Wymc, and parts after the
                        // second are ignored.
                        string[] shbq = dataResult2["panshi_area_shangquan"].ToString().Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (shbq.Length > 0)
                        {
                            houseData.Wymc = shbq[0];
                        }
                        if (shbq.Length > 1)
                        {
                            houseData.CommName = shbq[1];
                        }

                        // A missing key here throws into the loop's catch, but Wymc and CommName
                        // set just above are kept.
                        houseData.AreaName = dataResult2["display_name"].ToString();
                        houseData.Address = dataResult2["community_address"].ToString();


                    }
                    else if (FFHelper.EqualsString(text, "幢"))
                    {
                        // Values containing "*" are skipped so BuildingValue stays empty rather
                        // than holding the masked text.
                        if (!value.Contains("*"))
                        {
                            houseData.UintInfo.BuildingValue = value;
                        }
                    }
                    else if (FFHelper.EqualsString(text, "单元"))
                    {
                        if (!value.Contains("*"))
                        {
                            // As with the building, a masked unit is skipped.
                            houseData.UintInfo.Unit = value;
                        }
                    }
                    else if (FFHelper.EqualsString(text, "室"))
                    {
                        // The room number is stored even when it contains "*"; the video step and
                        // the final check at the end of the method deal with that case.
                        houseData.UintInfo.Housenumber = value;
                    }
                    else if (FFHelper.EqualsString(text, "户室号-栋 单位"))
                    {
                        //栋 座 号楼
                        houseData.UintInfo.BuildingType = GetEnumsValue(attr["enums"], value);
                    }
                    else if (FFHelper.EqualsString(text, "户室号-单元 单位"))
                    {
                        //单元
                        houseData.UintInfo.UnitType = GetEnumsValue(attr["enums"], value);
                    }
                    else if (FFHelper.EqualsString(text, "面积"))
                    {
                        // For whole-rent listings the value is parsed directly into BuildArea,
                        // with 0 left on failure; otherwise PerDataExtracter.TryParseBuildArea
                        // interprets it.
                        if (isRent && houseData.RentData.RentType == RentType.ZhengZu)
                            float.TryParse(value, out houseData.BuildArea);
                        else
                            PerDataExtracter.TryParseBuildArea(value, ref houseData);
                    }
                    else if (FFHelper.EqualsString(text, "户型（厅）"))
                    {
                        // int.Parse throws on empty or non-numeric text; the catch then leaves
                        // OfficeCount as it was.
                        houseData.HouseType.OfficeCount = int.Parse(value);
                    }
                    else if (FFHelper.EqualsString(text, "户型（室）"))
                    {
                        houseData.HouseType.RoomCount = int.Parse(value);
                    }
                    else if (FFHelper.EqualsString(text, "户型（卫）"))
                    {
                        houseData.HouseType.ToiletCount = int.Parse(value);
                    }
                    else if (FFHelper.EqualsString(text, "房屋情况（房屋类型）"))
                    {
                        // Codes other than "1" and "2" leave SubType unchanged.
                        if (FFHelper.EqualsString(value, "1"))
                        {
                            houseData.SubType = HouseDataSubType.PlainHouse;
                        }
                        else if (FFHelper.EqualsString(value, "2"))
                        {
                            houseData.SubType = HouseDataSubType.LoftHouse;
                        }
                    }
                    else if (FFHelper.EqualsString(text, "朝向"))
                    {
                        // The orientation is stored as the option label, not its code.
                        houseData.HouseOri = GetEnumsValue(attr["enums"], value);
                    }
                    else if (FFHelper.EqualsString(text, "装修情况"))
                    {
                        houseData.FitmentType = GetEnumsValue(attr["enums"], value);
                    }
                    else if (FFHelper.EqualsString(text, "楼层（共）"))
                    {
                        // Total floors and current floor are separate attributes, and either may
                        // fail on its own without affecting the other.
                        houseData.HouseFloor.FloorNum = int.Parse(value);
                    }
                    else if (FFHelper.EqualsString(text, "楼层（当前）"))
                    {
                        houseData.HouseFloor.ProFloor = int.Parse(value);
                    }
                    else if (CrawlHelper.ContainsString("配套", text))
                    {
                        // The value is a comma-separated list of codes; each option whose code is
                        // listed adds its label once. For "2,5" with options 2 and 5, both labels
                        // are added, and an existing label is not added twice.
                        List<string> _values = new List<string>(value.Split(','));

                        ArrayList enums = (ArrayList)attr["enums"];

                        foreach (object obj in enums)
                        {
                            Hashtable item = (Hashtable)obj;
                            if (_values.Contains(item["value"].ToString()))
                            {
                                string tv = item["text"].ToString();
                                if (!houseData.RentData.HouseHave.Contains(tv))
                                {
                                    houseData.RentData.HouseHave.Add(tv);
                                }
                            }
                        }
                    }
                    else if (FFHelper.EqualsString(text, "产权年限"))
                    {
                        // Codes "1", "2" and "3" set bits 3, 2 and 4 respectively; any other code
                        // sets nothing.
                        if (FFHelper.EqualsString(value, "1"))
                        {
                            houseData.HouseExtType |= 1 << 3;
                        }
                        else if (FFHelper.EqualsString(value, "2"))
                        {
                            houseData.HouseExtType |= 1 << 2;
                        }
                        else if (FFHelper.EqualsString(value, "3"))
                        {
                            houseData.HouseExtType |= 1 << 4;
                        }
                    }
                    else if (FFHelper.EqualsString(text, "建筑年代"))
                    {
                        // The parsed number is stored as given, without conversion.
                        houseData.HouseAge = int.Parse(value);
                    }
                    else if (FFHelper.EqualsString(text, "电梯"))
                    {
                        if (value == "1")
                        {
                            houseData.IsOtherAgent = true;
                        }
                    }
                    else if (FFHelper.EqualsString(text, "房屋年限"))
                    {
                        // Code "1" sets bit 10, while "2" and "3" set IsOverFiveYear to true and
                        // false.
                        if (FFHelper.EqualsString(value, "1"))
                        {
                            houseData.HouseExtType |= 1 << 10;
                        }
                        else if (FFHelper.EqualsString(value, "2"))
                        {
                            houseData.IsOverFiveYear = true;
                        }
                        else if (FFHelper.EqualsString(value, "3"))
                        {
                            houseData.IsOverFiveYear = false;
                        }

                    }
                    else if (FFHelper.EqualsString(text, "唯一住房"))
                    {
                        // Only code "1" sets bit 9.
                        if (FFHelper.EqualsString(value, "1"))
                        {
                            houseData.HouseExtType |= 1 << 9;
                        }
                    }
                    else if (FFHelper.EqualsString(text, "佣金"))
                    {
                        float jine = 0;
                        float.TryParse(value, out jine);
                        houseData.RentData.Orientation = jine.ToString();
                    }

                    #region 描述、标题
                    else if (FFHelper.EqualsString(text, "价格"))
                    {
                        // A failed parse stores 0, replacing any earlier Price.
                        float price = 0;
                        float.TryParse(value, out price);
                        houseData.Price = price;
                    }
                    else if (FFHelper.EqualsString(text, "标题"))
                    {
                        houseData.Title = value;
                    }
                    else if (FFHelper.EqualsString(text, "服务介绍"))
                    {
                        houseData.FuWuJieShao = value;
                    }
                    else if (FFHelper.EqualsString(text, "业主心态"))
                    {
                        houseData.YeZhuXingTai = value;
                    }
                    else if (FFHelper.EqualsString(text, "房源亮点"))
                    {
                        houseData.Content = value;
                    }
                    else if (FFHelper.ContainsString(text, "平台标签"))
                    {
                        // Each matching tag appends a comma and its label, so when Traffic starts
                        // empty two matches "a" and "b" give ",a,b".
                        List<string> _values = new List<string>(value.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));

                        ArrayList enums = (ArrayList)attr["enums"];

                        foreach (object obj in enums)
                        {
                            Hashtable item = (Hashtable)obj;
                            if (_values.Contains(item["value"].ToString()))
                            {
                                houseData.Traffic += "," + item["text"].ToString();
                            }
                        }
                    }
                    //户型图&室内&室外
                    else if (FFHelper.ContainsString(text, "户型图"))
                    {
                        //[{"src":"image_url_90x90","big_image":"image_url_800x600"},{...}]
                        ArrayList lookModels = JSON.JsonDecode(value) as ArrayList;
                        // The value is itself a JSON array; only src is stored for each image, and
                        // big_image is not read.
                        if (lookModels != null)
                        {
                            foreach (var lookModel in lookModels)
                            {
                                Hashtable lookHS = lookModel as Hashtable;
                                string url = lookHS["src"].ToString();

                                HouseImage hi = new HouseImage();
                                hi.Image = url;
                                hi.ImageType = HouseImageEnum.HouseTypeImage;
                                houseData.HouseTypeImages.Add(hi);
                            }
                        }
                    }
                    else if (FFHelper.ContainsString(text, "室内图"))
                    {
                        //[{"src":"image_url_90x90","big_image":"image_url_800x600","description":"1"},{...}]
                        var enums = attr["enums"] as ArrayList;
                        // The options list turns each interior photo's description code into a
                        // title.
                        ArrayList liveModels = JSON.JsonDecode(value) as ArrayList;
                        if (liveModels != null)
                        {
                            foreach (var lookModel in liveModels)
                            {
                                Hashtable lookHS = lookModel as Hashtable;
                                string url = lookHS["src"].ToString();

                                HouseImage hi = new HouseImage();
                                hi.Image = url;
                                hi.ImageType = HouseImageEnum.HouseInImage;
                                // A missing description key throws here, so the photos already
                                // added stay and the rest of this attribute is dropped.
                                string description = lookHS["description"].ToString();
                                if (!string.IsNullOrEmpty(description))
                                {
                                    foreach (var enumitem in enums)
                                    {
                                        Hashtable enumHS = enumitem as Hashtable;
                                        if (enumHS["value"].ToString() == description)
                                        {
                                            hi.Title = enumHS["text"].ToString();
                                            break;
                                        }
                                    }
                                }
                                // A photo whose code matches no option is still added, just
                                // without a title.
                                houseData.Images.Add(hi);
                            }
                        }
                    }
                    else if (FFHelper.ContainsString(text, "室外图"))
                    {
                        //[{"src":"image_url_90x90","big_image":"image_url_800x600"},{...}]
                        ArrayList surModels = JSON.JsonDecode(value) as ArrayList;
                        if (surModels != null)
                        {
                            foreach (var lookModel in surModels)
                            {
                                Hashtable lookHS = lookModel as Hashtable;
                                string url = lookHS["src"].ToString();

                                HouseImage hi = new HouseImage();
                                hi.Image = url;
                                hi.ImageType = HouseImageEnum.HouseOutImage;
                                // Outdoor photos go to AreaImages, apart from the interior list.
                                houseData.AreaImages.Add(hi);
                            }
                        }
                    }
                    else if (FFHelper.ContainsString(text, "全景图"))
                    {
                        // The panorama attribute holds a JSON object; its previewUrl page is
                        // downloaded with the page URL as second argument and parsed by
                        // CreatePano(string). The pano-list step after the loop may replace this
                        // result.
                        Hashtable panoHash = (Hashtable)JSON.JsonDecode(value);
                        if (panoHash != null)
                        {
                            if (panoHash.ContainsKey("previewUrl"))
                            {
                                string panoPreviewUrl = panoHash["previewUrl"].ToString();
                                if (!string.IsNullOrEmpty(panoPreviewUrl))
                                {
                                    string panoHtml = importBase.HousePost.PostHelper.DownloadString(panoPreviewUrl, context.PageUrl);
                                    if (string.IsNullOrEmpty(panoHtml))
                                    {
                                        panoHtml = HttpsProxyHelper.GetHttpResult(
                                            importBase.HousePost.PostHelper, panoPreviewUrl, "utf-8", null, context.PageUrl);
                                    }
                                    houseData.DownloadVrList = CreatePano(panoHtml);
                                }
                            }
                        }
                    }
                    #endregion
                    else if (FFHelper.ContainsString(text, "产权类型"))
                    {
                        houseData.Jyxz = GetEnumsValue(attr["enums"], value);
                    }
                }
                catch (Exception e)
                {
                    // Logs and continues with the next attribute.
                    RemindLogManager.Error("Threeweb_EditHouse_Template5 error", e);
                }
            }


            {
                // This separate block queries the pano list for the house id, built from
                // configUrl's context. Like the config request, it runs outside any try.
                var panoNameJson = HousePostBase.GetContextUrl(configUrl, "/ajax/pano/panolistforedithouse/?houseId=" + id);
                var panoNameJsonBack = importBase.HousePost.PostHelper.DownloadString(panoNameJson);
                if (string.IsNullOrEmpty(panoNameJsonBack))
                {
                    panoNameJsonBack = HttpsProxyHelper.GetHttpResult(
                        importBase.HousePost.PostHelper, panoNameJson, "utf-8");
                }

                Hashtable panoinfo = null;
                Hashtable hash = JSON.JsonDecode(panoNameJsonBack) as Hashtable;
                hash = hash["data"] as Hashtable;
                panoinfo = hash["panoInfo"] as Hashtable;
                if (panoinfo != null)
                {
                    if (panoinfo.ContainsKey("previewUrl"))
                    {
                        var previewUrl = panoinfo["previewUrl"].ToString();
                        // A previewUrl that carries "params" is rebuilt onto a fixed absolute
                        // pano_info endpoint with the same params value; otherwise the original
                        // URL is used.
                        var jsonPara = HouseHelper.Instance.GetUrlParamByName(previewUrl, "params");
                        if (previewUrl.Contains("params"))
                        {
                            previewUrl = "https://www.anjuke.com/esf-ajax/pano/pano_info?params=" + jsonPara;
                        }
                        else
                        {
                            previewUrl = panoinfo["previewUrl"].ToString();
                        }
                        // addressInComm goes through GetUnitInfo, which creates a new HouseUint
                        // and so replaces the building, unit and room set in the loop.
                        if (panoinfo["addressInComm"] != null)
                        {
                            string addressInComm = panoinfo["addressInComm"].ToString();
                            GetUnitInfo(addressInComm, houseData);
                        }

                        if (string.IsNullOrEmpty(previewUrl))
                        {
                        }
                        else
                        {

                            string panoJson = importBase.HousePost.PostHelper.DownloadString(previewUrl, context.PageUrl);
                            if (string.IsNullOrEmpty(panoJson))
                            {
                                panoJson = HttpsProxyHelper.GetHttpResult(
                                    importBase.HousePost.PostHelper, previewUrl, "utf-8", null, context.PageUrl);
                            }
                            // The response is expected to hold result.vrdata. A HotSpots array,
                            // with six tile images per spot, is preferred; otherwise a GI object
                            // with URL and title tables is used. Either replaces any
                            // DownloadVrList set earlier.
                            Hashtable predata = JSON.JsonDecode(panoJson) as Hashtable;
                            if (predata != null)
                            {
                                Hashtable preresult = predata["result"] as Hashtable;
                                if (preresult != null)
                                {
                                    predata = preresult["vrdata"] as Hashtable;
                                    ArrayList HotSpots = predata["HotSpots"] as ArrayList;
                                    if (HotSpots != null)
                                    {
                                        houseData.DownloadVrList = CreatePano(HotSpots);
                                    }
                                    else
                                    {
                                        Hashtable GI = predata["GI"] as Hashtable;
                                        if (GI != null)
                                        {
                                            houseData.DownloadVrList = CreatePanoByObject(GI);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //http://im.anjuke.com/ajax/house/houseMediaPlay?mediaId=341629110&type=newhouseesf&_=1429320593721
            var configUrl1 = string.Format("/broker/video/info?houseId={0}&_={1}", id, HouseGlobal.SrvDateTime.Ticks);
            // The rent video endpoint has no ticks parameter; relies on the DataType set before
            // the loop.
            if (houseData.DataType == HouseDataType.RentHouse)
            {
                configUrl1 = "/broker/videozf/info?houseId=" + id;
            }
            configUrl1 = FFHelper.GetAbsoluteUrl(configUrl1, context.PageUrl);
            var json1 = importBase.HousePost.PostHelper.DownloadString(configUrl1);
            if (string.IsNullOrEmpty(json1))
            {
                json1 = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper, configUrl1, "utf-8");
            }

            // Same escape decoding as for the config response.
            json1 = _Regex.Replace(json1, new MatchEvaluator(m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString()));

            Hashtable data1 = (Hashtable)JSON.JsonDecode(json1);

            Hashtable dataResult1 = (Hashtable)data1["data"];

            //每个户型下挂载一个视频（视频URL）
            //每个小区可以挂载一个视频（mediaid）（小区看房视频）
            if (dataResult1.ContainsKey("videoUrl"))
            {
                // videoUrl is the per-house video; a present but null value leaves VideoUrl as it
                // was.
                if (dataResult1["videoUrl"] != null)
                {
                    houseData.VideoUrl = dataResult1["videoUrl"].ToString();
                }
            }

            if (dataResult1.ContainsKey("mediaId"))
            {
                // mediaId refers to a community viewing video; an empty value means there is none
                // and nothing more is done.
                string mediaId = dataResult1["mediaId"].ToString();
                if (string.IsNullOrEmpty(mediaId))
                {
                    //没有小区看房视频
                }
                else
                {
                    // When the room number is empty or masked, the video's videoHushihao string is
                    // parsed into a new building/unit/room set.
                    if ((string.IsNullOrEmpty(houseData.UintInfo.Housenumber) || houseData.UintInfo.Housenumber.Contains("*"))
                        && dataResult1.ContainsKey("videoHushihao"))
                    {
                        if (dataResult1["videoHushihao"] != null)
                        {
                            GetUnitInfo(dataResult1["videoHushihao"].ToString(), houseData);
                        }
                    }


                    // The community video is fetched only when no per-house video was found;
                    // unlike the other responses, this one is not run through the escape regex.
                    if (string.IsNullOrEmpty(houseData.VideoUrl))
                    {
                        //获取小区找房视频
                        var configUrl2 = string.Format("/ajax/house/houseMediaPlay?mediaId={0}&type=newhouseesf&_={1}",
                            mediaId, HouseGlobal.SrvDateTime.Ticks);
                        configUrl2 = FFHelper.GetAbsoluteUrl(configUrl2, context.PageUrl);

                        var json2 = importBase.HousePost.PostHelper.DownloadString(configUrl2);
                        if (string.IsNullOrEmpty(json2))
                        {
                            json2 = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper,
                                configUrl2, "utf-8");
                        }

                        Hashtable data2 = (Hashtable)JSON.JsonDecode(json2);

                        Hashtable dataResult2 = (Hashtable)data2["data"];
                        houseData.VideoUrl = dataResult2["url"].ToString();
                    }

                }
            }

            // Any room number that still contains "*" after all steps is set to "1".
            if (houseData.UintInfo.Housenumber.Contains("*"))
            {
                houseData.UintInfo.Housenumber = "1";
            }
        }



        /// <summary>
        /// 获取幢单元信息
        /// </summary>
        /// <param name="hushihao"></param>
        /// <param name="data"></param>
        private static void GetUnitInfo(string hushihao, HouseData data)
        {
            // Splits text such as "3栋2单元501室". If the preset types are not in it, "栋" is found at
            // 1, giving building "3", and the unit search from 2 finds "单元" at 3, giving unit "2".
            // The room is then taken from 5 with length 9-5-1, giving "501".
            data.UintInfo = new HouseUint();
            if (!string.IsNullOrEmpty(hushihao))
            {
                hushihao = hushihao.Trim();
                // Tries the building marker already held in BuildingType first; only when it is
                // absent is the fixed list scanned.
                int index = hushihao.IndexOf(data.UintInfo.BuildingType);
                string[] buildArr;
                string item;
                if (index == -1)
                {
                    // List order matters: the first marker found wins, and "号楼" comes before "号"
                    // so "5号楼" records the longer marker.
                    buildArr = "栋 弄 座 号楼 号 胡同".Split(' ');
                    foreach (var build in buildArr)
                    {
                        item = build;
                        index = hushihao.IndexOf(item);
                        if (index > -1)
                        {
                            data.UintInfo.BuildingType = item;
                            break;
                        }
                    }
                }
                // A marker at position 0 gives no building value, so the unit search also starts
                // at 0.
                if (index > 0)
                {
                    data.UintInfo.BuildingValue = hushihao.Substring(0, index);
                    index += data.UintInfo.BuildingType.Length;
                    // If the character right after the marker equals the marker's first character,
                    // the position skips another marker length.
                    if (index < hushihao.Length && hushihao.Substring(index, 1) == data.UintInfo.BuildingType.Substring(0, 1))
                    {
                        index += data.UintInfo.BuildingType.Length;
                    }
                }
                else
                {
                    index = 0;
                }

                // The unit search starts after the building part, so a "栋" already used as the
                // building marker is not matched again.
                int next = hushihao.IndexOf(data.UintInfo.UnitType, index);
                if (next == -1)
                {
                    buildArr = "栋 号楼 号 幢 单元".Split(' ');
                    foreach (var build in buildArr)
                    {
                        item = build;
                        next = hushihao.IndexOf(item, index);
                        if (next > -1)
                        {
                            data.UintInfo.UnitType = item;
                            break;
                        }
                    }
                }
                // As with the building, a unit marker at position 0 yields no unit, and the room
                // starts where the unit search began.
                if (next > 0)
                {
                    data.UintInfo.Unit = hushihao.Substring(index, next - index);
                    next += data.UintInfo.UnitType.Length;
                    if (next < hushihao.Length && hushihao.Substring(next, 1) == data.UintInfo.UnitType.Substring(0, 1))
                    {
                        next += data.UintInfo.UnitType.Length;
                    }
                }
                else
                {
                    next = index;
                }

                // Takes everything from next except the final character, so "501室" gives "501";
                // Math.Max keeps the length at 0 when next is at the end.
                data.UintInfo.Housenumber = hushihao.Substring(next, Math.Max(0, hushihao.Length - next - 1));

            }

        }

        /// <summary>
        /// Scans the option list linearly and returns the first label whose value equals v, or ""
        /// if none matches; enums must be an ArrayList of hashtables or the casts throw.
        /// </summary>
        private static string GetEnumsValue(object enums, string v)
        {
            string str = string.Empty;
            ArrayList list = (ArrayList)enums;

            foreach (var item in list)
            {
                Hashtable attr = (Hashtable)item;
                if (FFHelper.EqualsString(attr["value"].ToString(), v))
                {
                    str = attr["text"].ToString();
                    break;
                }
            }
            return str;
        }


        /// <summary>
        /// titles and the URL table may arrive either as nested objects or as JSON strings, so each
        /// falls back to decoding a string. The URL table is read from "URLs" first and then from
        /// "urls".
        /// </summary>
        public static List<PanoItem> CreatePanoByObject(Hashtable data)
        {
            List<PanoItem> list = new List<PanoItem>();

            Dictionary<string, string> titles = new Dictionary<string, string>();
            Hashtable title = data["titles"] as Hashtable;
            // A missing titles key makes ToString throw; this method has no catch of its own.
            if (title == null)
            {
                string titleStr = data["titles"].ToString();
                title = JSON.JsonDecode(titleStr) as Hashtable;
            }
            foreach (var key in title.Keys)
            {
                string k = key.ToString();
                string v = title[k].ToString();
                titles[k] = v;
            }


            Hashtable hash = data["URLs"] as Hashtable;
            if (hash == null)
            {
                var URLs = data["urls"].ToString();
                hash = JSON.JsonDecode(URLs) as Hashtable;
            }

            // Each URL entry is keyed like titles, so a key absent from titles throws
            // KeyNotFoundException; every entry must have all six faces.
            foreach (var item in hash)
            {
                DictionaryEntry de = (DictionaryEntry)item;
                Hashtable href = de.Value as Hashtable;

                PanoItem p = new PanoItem();
                p.Title = titles[de.Key.ToString()];
                p.front = href["front"].ToString();
                p.top = href["top"].ToString();
                p.left = href["left"].ToString();
                p.bottom = href["bottom"].ToString();
                p.right = href["right"].ToString();
                p.back = href["back"].ToString();
                list.Add(p);
            }

            return list;
        }


        /// <summary>
        /// Each hot spot's TileImagesPath is read in the fixed order right, left, top, bottom,
        /// front, back, so fewer than six paths throws.
        /// </summary>
        public static List<PanoItem> CreatePano(ArrayList HotSpots)
        {
            List<PanoItem> list = new List<PanoItem>();
            foreach (var item in HotSpots)
            {
                Hashtable hash = item as Hashtable;

                ArrayList panoImages = hash["TileImagesPath"] as ArrayList;

                PanoItem p = new PanoItem();
                p.Title = hash["Name"].ToString();
                p.right = panoImages[0].ToString();
                p.left = panoImages[1].ToString();
                p.top = panoImages[2].ToString();
                p.bottom = panoImages[3].ToString();
                p.front = panoImages[4].ToString();
                p.back = panoImages[5].ToString();
                list.Add(p);
            }

            return list;
        }


        /// <summary>
        /// Accepts three formats: a page script with window.VRHOUSE_DATA_3D, one with
        /// window.VRHOUSE_DATA_2D, or a raw JSON object. Any exception is logged, and the list
        /// built so far, often empty, is returned.
        /// </summary>
        public static List<PanoItem> CreatePano(string html)
        {
            List<PanoItem> list = new List<PanoItem>();

            try
            {
                string json = string.Empty;
                Hashtable panoDoc;
                // For "window.VRHOUSE_DATA_3D = {...};</script>" the text after "=" is kept and
                // then cut at the first ";", leaving the object for JSON parsing.
                if (FFHelper.TrySubString1(html, "window.VRHOUSE_DATA_3D", "</script>", out json))
                {
                    if (FFHelper.TrySubString1(json, "=", "", out json))
                    {
                        if (FFHelper.ContainsString(json, ";"))
                        {
                            if (FFHelper.TrySubString1(json, "", ";", out json))
                            {
                            }
                        }
                    }

                    panoDoc = JSON.JsonDecode(json) as Hashtable;
                    ArrayList HotSpots = panoDoc["HotSpots"] as ArrayList;
                    list = CreatePano(HotSpots);
                }
                else if (FFHelper.TrySubString1(html, "window.VRHOUSE_DATA_2D ", "</script>", out json))
                {
                    // The 2D script's URLs object lies between "URLs:" and "covers:" and is
                    // narrowed again by TrySubString2 ending at ",".
                    if (FFHelper.TrySubString1(json, "URLs:", "covers:", out json))
                    {
                        FFHelper.TrySubString2(json, "", ",", out json);
                    }

                    string json2 = string.Empty;
                    Dictionary<string, string> titles = new Dictionary<string, string>();
                    // Titles are cut from the whole html between "titles:" and "},", and the
                    // closing brace removed by the cut is added back, so 'titles:{"a":"Room"},'
                    // becomes '{"a":"Room"}'.
                    FFHelper.TrySubString1(html, "titles:", "},", out json2);
                    json2 += "}";
                    Hashtable title = JSON.JsonDecode(json2) as Hashtable;
                    foreach (var key in title.Keys)
                    {
                        string k = key.ToString();
                        string v = title[k].ToString();
                        titles[k] = v;
                    }

                    panoDoc = JSON.JsonDecode(json) as Hashtable;
                    foreach (var item in panoDoc)
                    {
                        DictionaryEntry de = (DictionaryEntry)item;
                        Hashtable href = de.Value as Hashtable;

                        PanoItem p = new PanoItem();
                        // Same key pairing as CreatePanoByObject: every URL key needs a matching
                        // title.
                        p.Title = titles[de.Key.ToString()];
                        p.front = href["front"].ToString();
                        p.top = href["top"].ToString();
                        p.left = href["left"].ToString();
                        p.bottom = href["bottom"].ToString();
                        p.right = href["right"].ToString();
                        p.back = href["back"].ToString();
                        list.Add(p);
                    }
                }
                else
                {
                    // Plain JSON responses are handed to CreatePanoByObject through their data
                    // object; any other content returns an empty list.
                    if (html.StartsWith("{"))
                    {
                        panoDoc = JSON.JsonDecode(html) as Hashtable;
                        Hashtable data = (Hashtable)panoDoc["data"];

                        list = CreatePanoByObject(data);
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse failures are logged here instead of being thrown, unlike
                // CreatePano(ArrayList) and CreatePanoByObject called directly.
                LogManager.Error("58.CreatePano error:", ex);
            }



            return list;
        }
    }
}
