/*
 * Resolves the current user's city to a short city code by scanning a fixed city-change page. It
 * then downloads that city's area page and parses the JSON embedded in it into district items. The
 * constructor reads the URL format and page encoding from an XML element and builds the download
 * helper that both requests share. GetAreaByCityId returns one CityItem per top-level district,
 * with pinyin filled in through CityManager, and can also write a district-to-sub-area text file.
 * Every failure path logs through LogManager and returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using HouseClient;

namespace HouseCommon
{
    public class CityAreaManager
    {
        /// <summary>
        /// Format string taken from the XML element's first child; its {0} receives the city code.
        /// </summary>
        private string _urlFormat = null;
        private string _getSubUrl = null;
        private HousePostData _getHelper = null;

        /// <summary>
        /// Prefix for every log message written by this class.
        /// </summary>
        private string Tag = "CityAreaManager.";
        /// <summary>
        /// A missing or empty encode attribute falls back to utf-8 before Encoding.GetEncoding is
        /// called.
        /// </summary>
        public CityAreaManager(XmlElement ele)
        {
            string encode = ele.GetAttribute("encode");
            if (string.IsNullOrEmpty(encode))
            {
                encode = "utf-8";
            }
            this._urlFormat = ele.FirstChild.Value;
            this._getSubUrl = ele.GetAttribute("getSubUrl");
            
            // The chosen encoding goes into the HttpClient, which is wrapped in the HousePostData
            // helper used for both downloads below.
            HttpClient httpClient = new HttpClient(null, Encoding.GetEncoding(encode));
            this._getHelper = new HousePostData(httpClient);            
        }

        /// <summary>
        /// Same lookup, but no text file is written.
        /// </summary>
        public List<CityItem> GetAreaByCityId(string cityId)
        {            
            return GetAreaByCityId(cityId, null);
        }

        /// <summary>
        /// When the city-change page downloads, the cityId argument is replaced with the code read
        /// from that page. The argument is used as given only if the page comes back empty.
        /// </summary>
        public List<CityItem> GetAreaByCityId(string cityId, string areaPath)
        {
            try
            {
                string html = this._getHelper.DownloadString("https://www.58.com/changecity.html");
                if (!string.IsNullOrEmpty(html))
                {
                    // HouseGlobal.CurrentUser must already be set, because its City drives the
                    // whole lookup.
                    string currCity = HouseGlobal.CurrentUser.City;
                    // Searching starts at this marker so that earlier mentions of the city name on
                    // the page are skipped. If the marker is absent, IndexOf with -1 throws, and
                    // the catch below returns null.
                    int independentCityList = html.IndexOf("independentCityList");
                    // 兴安盟"58同城":"xam|alx" 姐兴安市
                    // 避免匹配到兴**市
                    if (currCity == "兴安")
                    {
                        currCity = "兴安盟";                       
                    }
                    string cityStrNext = string.Empty;
                    // 吉林 
                    // 吉林市"58同城":"jlq|jlq"
                    // 吉林"58同城":"jl|jlq"
                    // 这里把"\"吉林\":\"jl|jl"查找，把"吉林:jl"替换
                    if (currCity == "吉林")
                    {
                        cityStrNext = "\"吉林\":\"jl";           
                    }
                    else
                    {
                        // The trailing quote means the match must end exactly at the city name.
                        cityStrNext = currCity + "\"";
                    }
                    // 这里去掉“是会"58同城":"sh|shh",
                    int temp_pos = html.IndexOf(cityStrNext, independentCityList);
                    // Falls back to the bare name when the quoted form is not found.
                    if (temp_pos == -1)
                    {
                        temp_pos = html.IndexOf(currCity, independentCityList);
                    }
          
                    // The code is the text between the first '|' after the match and the next
                    // quote, so ":"jl|jlq" yields jlq.
                    int pos = html.IndexOf("|",temp_pos);
                    int posA = html.IndexOf("\"",pos);
                    cityId = html.Substring(pos+1 , posA - pos - 1);                   
                }
              
                // Without a code, the method logs and returns null.
                if (!string.IsNullOrEmpty(cityId))
                {
                    string body = this._getHelper.DownloadString(string.Format(this._urlFormat, cityId));
                    if (!string.IsNullOrEmpty(body))
                    {
                        // A page without localArea is logged in full and yields null.
                        if (body.Contains("localArea"))
                        {
                            Hashtable htJsonRoot = null;
                            ArrayList districtValueArrList = null;
                            string jsonStr = string.Empty;
                            int startPos = 0, endPos = 0;
                            string startKey = "datasrc=", endKey = ";";
                            startPos = body.IndexOf(startKey);
                            // Two page layouts are handled: a datasrc= assignment ending at ';'
                            // whose root holds localArea, or an inline "localArea": object that
                            // ends before ,"sanwvideo". A match at index 0 takes the second path.
                            if (startPos > 0)
                            {
                                endPos = body.IndexOf(endKey, startPos);
                                // The offset is advanced only after the end search, so that search
                                // starts from the key itself.
                                startPos += startKey.Length;
                                jsonStr = body.Substring(startPos, endPos - startPos);                                
                                htJsonRoot = JSON.JsonDecode(jsonStr) as Hashtable;
                                Hashtable districtHt = htJsonRoot["localArea"] as Hashtable;
                                districtValueArrList = districtHt["values"] as ArrayList;
                            }
                            else
                            {
                                startKey = "\"localArea\":";
                                startPos = body.IndexOf(startKey);
                                endPos = body.IndexOf(",\"sanwvideo\"",startPos);
                                startPos += startKey.Length;
                                jsonStr = body.Substring(startPos, endPos - startPos);                              
                                htJsonRoot = JSON.JsonDecode(jsonStr) as Hashtable;                                
                                districtValueArrList = htJsonRoot["values"] as ArrayList;
                            }
                                                        
                            // Builds one line per district of the form name|sub,sub, so district A
                            // with sub-areas a1 and a2 gives A|a1,a2, and a district with no
                            // children gives just A|.
                            StringBuilder textBuilder = new StringBuilder(128);
                            // The result holds only top-level districts, while sub-areas appear
                            // only in the text.
                            List<CityItem> listResult = new List<CityItem>(districtValueArrList.Count);
                            foreach (object districtValue in districtValueArrList)
                            {
                                Hashtable regionOrArea = districtValue as Hashtable;
                                string text = regionOrArea["text"].ToString();
                                if (textBuilder.Length > 0)
                                {
                                    textBuilder.AppendLine();
                                }
                                textBuilder.Append(text + "|");
                                string pyHead = null;
                                // GetPinYin returns the full pinyin and outputs the initials
                                // through pyHead.
                                string pingyin = CityManager.Instance.GetPinYin(text, out pyHead);
                                CityItem item = new CityItem();
                                item.Text = text;
                                item.Pingyin = pingyin;
                                item.PyHead = pyHead;
                                listResult.Add(item);
                                ArrayList children = regionOrArea["children"] as ArrayList;
                                if (children != null && children.Count > 0)
                                {
                                    // Only the first child entry's values list is read.
                                    Hashtable districtHt = children[0] as Hashtable;
                                    children = districtHt["values"] as ArrayList;
                                    foreach (object subArea in children)
                                    {
                                        Hashtable subArea1 = subArea as Hashtable;
                                        string sub = subArea1["text"].ToString();
                                        textBuilder.Append(sub + ",");
                                    }
                                }
                            }
                            // The file is written or overwritten as UTF-8 only when a path is
                            // given.
                            if (!string.IsNullOrEmpty(areaPath))
                            {
                                File.WriteAllText(areaPath, textBuilder.ToString(), Encoding.UTF8);
                            }
                            return listResult;
                        }
                        LogManager.Error(Tag + "GetAreaByCityId 1: " + cityId + " body is", null, body);
                        return null;
                    }
                    LogManager.Error(Tag + "GetAreaByCityId: " + cityId + " body is null");
                    return null;
                }
                LogManager.Error(Tag + " 2 GetAreaByCityId: " + cityId + " body is null");
                return null;
            }
            catch (Exception ex)
            {
                // Network, parsing and missing-key errors all end here, so callers must handle a
                // null result.
                LogManager.Error(Tag + " GetAreaByCityId: " + cityId + " error", ex);
            }
            return null;
        }
    }
}
