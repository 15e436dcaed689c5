/*
 * Builds an office-building HouseData from a site's commercial JSON API instead of from page HTML.
 * The house id is read from the page URL. Three requests follow: the detail, a parameter config
 * and the video record. Each first tries a direct download and retries through the proxy helper
 * when that returns nothing. The config's enum tables are cached in static state on the first call
 * and turn coded detail fields into display text, so later calls skip that request. Price, area,
 * floors, contact, descriptions, payment terms and pictures are then copied or derived into the
 * passed data object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using HouseClient.WebInfoExtracter;
using HouseClient.Collect.Import;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Holds only static state and one static entry point; the shown code never creates an
    /// instance.
    /// </summary>
    public class TemplateOffice
    {
        /// <summary>
        /// Cache from a config field name such as params_110 to a code-to-text map, shared by every
        /// call. It is filled only while empty, so a config with no enum lists leaves it empty and
        /// the config is requested again on the next call.
        /// </summary>
        static Dictionary<string, Dictionary<string, string>> dictOfficeParams = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Assigned only during the cache fill, so it keeps the value from the config that was
        /// loaded; when true, sale prices are multiplied by the build area.
        /// </summary>
        static bool unitPriceCity = false;
        /// <summary>
        /// Fills data in place. The detail JSON must contain a data object with the keys read
        /// below, since most are read with ToString or int.Parse and a missing key throws instead
        /// of being skipped.
        /// </summary>
        public static void GetDetailResult(WebInfoImportBase importBase, CollectContext context, HouseData data)
        {
            // The same id is used in both the detail path and the video query string.
            string houseId = HouseHelper.Instance.GetUrlParamByName(context.PageUrl, "houseId");
            data.SubType = HouseDataSubType.OfficeBuilding;
            string create = HousePostBase.GetContextUrl(context.PageUrl, "/business/api-pc/house/query/commercial/gethouse/" + houseId);
            string result = importBase.HousePost.PostHelper.DownloadString(create, context.PageUrl);
            // A null or empty direct download falls back to a proxied request for the same URL;
            // the config and video requests below use the same fallback.
            if (string.IsNullOrEmpty(result))
            {
                result = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper, create, "utf-8", null, context.PageUrl);
            }

            if (dictOfficeParams.Count == 0)
            {
                create = HousePostBase.GetContextUrl(context.PageUrl, "/business/api-pc/house/query/commercial/paramsconfig?cateId=14");
                string paramsInfo = importBase.HousePost.PostHelper.DownloadString(create, context.PageUrl);
                if (string.IsNullOrEmpty(paramsInfo))
                {
                    paramsInfo = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper, create, "utf-8", null, context.PageUrl);
                }
                // Expected shape is data.params, a list of entries with field and enums, each enum
                // giving a value-to-text pair; a missing level throws NullReferenceException.
                Hashtable root2 = JSON.JsonDecode(paramsInfo) as Hashtable;
                Hashtable hash2 = root2["data"] as Hashtable;
                ArrayList paralist = hash2["params"] as ArrayList;
                foreach (object item in paralist)
                {
                    Hashtable hashItem = item as Hashtable;
                    ArrayList valuelist = hashItem["enums"] as ArrayList;
                    if (valuelist != null && valuelist.Count > 0)
                    {
                        string field = hashItem["field"].ToString();
                        Dictionary<string, string> dictValueText = new Dictionary<string, string>();
                        // A repeated field name replaces the earlier map, and a repeated value
                        // inside one enum list keeps the last text.
                        dictOfficeParams[field] = dictValueText;
                        foreach (object val in valuelist)
                        {
                            Hashtable hashEnum = val as Hashtable;
                            string text = hashEnum["text"].ToString();
                            string value = hashEnum["value"].ToString();
                            dictValueText[value] = text;
                        }
                    }
                }
                if (hash2["unitPriceCity"] != null)
                {
                    // Only text equal to "true", ignoring case, sets the flag; any other value
                    // clears it.
                    unitPriceCity = hash2["unitPriceCity"].ToString().ToLower() == "true";
                }
            }


            Hashtable root = JSON.JsonDecode(result) as Hashtable;


            Hashtable hash1 = root["data"] as Hashtable;

            #region ------------小区 片区 地址 城区-----------------------

            data.CommName = hash1["businessAreaName"].ToString();

            // params_86 is used when present. Otherwise the address up to its first hyphen is
            // used, so "A-B-C" gives "A"; with no hyphen, or one at position 0, the whole address
            // is kept.
            if (hash1["params_86"] != null)
            {
                data.AreaName = hash1["params_86"].ToString();
            }
            else
            {
                data.AreaName = hash1["xiangXiDiZhi"].ToString();
                if (!string.IsNullOrEmpty(data.AreaName))
                {
                    int index = data.AreaName.IndexOf('-');
                    if (index > 0)
                    {
                        data.AreaName = data.AreaName.Substring(0, index);
                    }
                }
            }
            
            data.Wymc = hash1["districtName"].ToString();
            

            #endregion

            //content_default 	房源描述	content	
            data.Content = hash1["content_default"].ToString();
            //content_fuwujieshao	服务介绍	contentService	
            if (hash1["content_fuwujieshao"] != null)
            {
                data.FuWuJieShao = hash1["content_fuwujieshao"].ToString();
            }
            //content_peitaosheshi	小区配套	contentResidence	xiaoQuPeiTao
            if (hash1["content_peitaosheshi"] != null)
            {
                data.XiaoQuPeiTao = hash1["content_peitaosheshi"].ToString();
            }
            //content_xiangmuyoushi	楼盘优势	ylContent	taxInfo
            if (hash1["content_xiangmuyoushi"] != null)
            {
                data.TaxInfo = hash1["content_xiangmuyoushi"].ToString();
            }


            // On a parse failure BuildArea becomes 0, which later zeroes every area-scaled price
            // and UseArea.
            float.TryParse(hash1["mianJi"].ToString(), out data.BuildArea);


            data.MapInfo = hash1["params_105"].ToString() + "," + hash1["params_106"].ToString();

            data.Address = hash1["xiangXiDiZhi"].ToString();

            data.Title = hash1["title"].ToString();

            // Total floors goes through int.Parse, so a missing or non-numeric value throws, while
            // the floor itself is read only when present.
            data.HouseFloor.FloorNum = int.Parse(hash1["zongLouCeng"].ToString());
            if (hash1["suoZaiLouCeng"] != null)
            {
                data.HouseFloor.ProFloor = int.Parse(hash1["suoZaiLouCeng"].ToString());
            }
            data.TempCustomerName = hash1["contactName"].ToString();
            data.TempCustomerTel = hash1["phone"].ToString();
            //price
            float price = 0;
            float.TryParse(hash1["jiaGe"].ToString(), out price);
            // Any params_127 value other than "0" is handled as a sale.
            if (hash1["params_127"].ToString() == "0")//出租
            {
                string priceType = hash1["jiageDanwei"].ToString();//1 元/月/平米    5 元/平米/天
                if (priceType == "1")
                {
                    // Code 1 turns the unit price into a total: 3 with an area of 100 gives 3 * 30
                    // * 100 = 9000. This code also sets IsResidence.
                    price = price * 30 * data.BuildArea;
                    data.IsResidence = true;
                }
                else if (priceType == "5")
                {
                    // Code 5 multiplies by area only, so 2 with an area of 100 gives 200; any
                    // other code keeps the parsed price unchanged.
                    price = price * data.BuildArea;
                }
                data.Price = price;
                data.DataType = HouseDataType.Rent;
            }
            else
            {
                if (unitPriceCity)
                {
                    // Example: 20000 with an area of 100 gives 20000 * 100 / 10000 = 200; without
                    // the flag the parsed price is stored as is.
                    price = price * data.BuildArea / 10000;
                }
                data.Price = price;
                data.DataType = HouseDataType.Sale;
            }

            float area1 = 0;
            // params_108 is used as a percentage of the build area: 80 with an area of 100 gives
            // 0.8 and a UseArea of 80. A missing or unparsable value gives 0, and so a UseArea of
            // 0.
            float.TryParse(hash1["params_108"].ToString(), out area1);
            if (area1 > 0)
            {
                area1 = area1 / 100;
            }
            data.UseArea = data.BuildArea * area1;
            string deco = hash1["params_110"].ToString();
            // params_110 holds comma-separated codes translated through the cached map, and
            // unknown codes are dropped; "1,9" where only 1 is known yields one entry. If the
            // cache lacks params_110, the indexer below throws KeyNotFoundException.
            string[] arr = deco.Split(',');
            List<string> list = new List<string>();
            Dictionary<string, string> dictDeco =  dictOfficeParams["params_110"];
            foreach (string val in arr)
            {
                string text = string.Empty;
                if (dictDeco.TryGetValue(val, out text))
                {
                    list.Add(text);
                }
            }
            // Both properties receive the same list instance, so a later change through one shows
            // in the other.
            data.RentData.HouseHave = list;
            data.OfficeData.BaseService = list;

            string divide = hash1["params_111"].ToString();//1是需要分割
            data.IsDivisi = divide == "1";

            string officetype = hash1["params_113"].ToString();
            string officetypetext = string.Empty;
            // Same lookup as for params_110: an unknown code leaves Type or PropertyGrade
            // untouched, but a missing config entry throws.
            Dictionary<string, string> dictofficetype = dictOfficeParams["params_113"];
            if (dictofficetype.TryGetValue(officetype, out officetypetext))
            {
                data.OfficeData.Type = officetypetext;
            }

            string officegrade = hash1["params_114"].ToString();
            string officegradetext = string.Empty;
            Dictionary<string, string> dictofficegrade = dictOfficeParams["params_114"];
            if (dictofficegrade.TryGetValue(officegrade, out officegradetext))
            {
                data.OfficeData.PropertyGrade = officegradetext;
            }
            
            string school = hash1["params_116"] != null ? hash1["params_116"].ToString() : string.Empty;
            data.School = school;
            if (hash1["params_117"] != null)
            {
                data.MiddleSchool = hash1["params_117"].ToString();
            }

            string yajin = hash1["params_118"] != null ? hash1["params_118"].ToString() : "";
            int payCount = 0;
            // Deposit and pay counts are written only when their text parses, so an absent field
            // keeps the existing values.
            if (int.TryParse(yajin, out payCount))
            {
                data.RentData.Payment.DepositNum = payCount;
            }
            string zhifu = hash1["params_119"] != null ? hash1["params_119"].ToString() : "";
            int payCount1 = 0;
            if (int.TryParse(zhifu, out payCount1))
            {
                data.RentData.Payment.PayNum = payCount1;
            }
            // Only "1" marks a new house; the flag is OR-ed into HouseExtType so other bits are
            // kept.
            data.IsNewHouse = hash1["params_122"] != null ? hash1["params_122"].ToString() == "1" : false;
            if (data.IsNewHouse)
            {
                data.HouseExtType |= HouseExtType.NewHouse;
            }

            string postUrl = HousePostBase.GetContextUrl(context.PageUrl, "/business/api-pc/house/video/commercial/getVideoByHouseId?houseId=" + houseId);
            string resultVideo = importBase.HousePost.PostHelper.DownloadString(postUrl, context.PageUrl);
            if (string.IsNullOrEmpty(resultVideo))
            {
                resultVideo = HttpsProxyHelper.GetHttpResult(importBase.HousePost.PostHelper, postUrl, "utf-8", null, context.PageUrl);
            }
            // The video response must contain data. VideoUrl is set to empty when no play URL is
            // given, replacing any earlier value.
            Hashtable rootVideo = JSON.JsonDecode(resultVideo) as Hashtable;


            Hashtable dataVideo = rootVideo["data"] as Hashtable;
            string videoUrl = string.Empty;
            if (dataVideo["videoPlayUrl"] != null)
            {
                videoUrl = dataVideo["videoPlayUrl"].ToString();
            }
            data.VideoUrl = videoUrl;
            ArrayList picArrayList  = hash1["picList"] as ArrayList;
            // Category routes each picture: 8 goes to house-type images and 7 to area images.
            // Every other category goes to the general list, where 5 and 6 also get a fixed title.
            // Pictures are appended to the existing lists.
            foreach (object item in picArrayList)
            {
                object obj = item;
                Hashtable hashpic = obj as Hashtable;
                string category = hashpic["category"].ToString();
                string url = hashpic["fullPath"].ToString();
                HouseImage image = new HouseImage();
                image.Image = url;
                List<HouseImage> dataList = null;
                if (category == "8")
                {
                    dataList = data.HouseTypeImages;
                    image.ImageType = HouseImageEnum.Type;
                }
                else if (category == "7")
                {
                    dataList = data.AreaImages;
                    image.ImageType = HouseImageEnum.Area;
                }
                else
                {
                    dataList = data.Images;
                    image.ImageType = HouseImageEnum.Img;
                    if (category == "5")
                    {
                        image.Title = "楼内公共区域";
                    }
                    else if (category == "6")
                    {
                        image.Title = "外立面";
                    }
                }
                dataList.Add(image);
            }
        }
    }
}
