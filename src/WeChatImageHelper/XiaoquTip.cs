/*
 * Builds a multi-line text summary for the name xq from four listing sites, optionally narrowed by
 * the text hints wymc and comm. GetTipText calls the four Get*Tip methods in a fixed order, each
 * in its own try/catch. Each Get*Tip resolves a per-site city value from a .dml file under the
 * working directory and caches it, then hands off to its *Tip method. That method queries the
 * site, turns each candidate into a small holder object and builds parallel match strings so that
 * Std.GetPossibleIndex can pick one. All requests go through the single static Req R, whose
 * encoding and cookies, like the cached city values, persist between calls.
 */
namespace WeChatImageHelper
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Web;
    using System.Xml;

    public static class XiaoquTip
    {
        /// <summary>
        /// Per-site city values, each looked up once on first use and then reused; null means no
        /// lookup has started yet.
        /// </summary>
        private static string AnjukeCityId;
        private static string cityEn58;
        private static string FangCityEn;
        private static string GanjiCityEn;
        /// <summary>
        /// Area list loaded by Get58LocalArea, which GetWymcComm walks to turn the ids in a Tc58Xq
        /// into display text. It is loaded once, for the city id of the first Tc58Tip call.
        /// </summary>
        private static System.Collections.ArrayList localArea;
        /// <summary>
        /// HTTP client shared by every request; an encoding set on it by one site's method stays in
        /// force for the next.
        /// </summary>
        private static Req R;
        private const string Spt = " | ";
        private static string Tc58CityId;

        /// <summary>
        /// Creates R once with a fixed desktop-browser user agent string, used for every request
        /// below.
        /// </summary>
        static XiaoquTip()
        {
            Req req = new Req {
                UserAgent = "Mozilla/5.0 (Windows NT 6.2; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/27.0.1453.93 Safari/537.36"
            };
            R = req;
        }

        /// <summary>
        /// Queries the autocomplete endpoint for xq in the given city and reads the "data" array of
        /// the parenthesised response. Returns one candidate, with its price reduced to plain
        /// digits, or null when "data" is missing or empty. Every entry must carry all eight keys
        /// read below, because ToString on a missing key throws; GetTipText catches that.
        /// </summary>
        private static AnjukeXq AnjukeTip(string cityId, string xq, string wymc, string comm)
        {
            string url = "http://www.anjuke.com/ajax/autocomplete/?callback=jQuery0&kw=" + HttpUtility.UrlEncode(xq) + "&city_id=" + cityId + "&app_id=1&from=2&num=10";
            // Overrides the GBK encoding that FangTip may have left on R.
            R.AcceptEncoding = Encoding.UTF8;
            string jsonp = R.DownloadString(url);
            // Cuts the JSON out of its callback wrapper using the positions of the first '(' and
            // the last ')'.
            string json = Std.TrySubString(jsonp, jsonp.IndexOf('('), jsonp.LastIndexOf(')'));
            Hashtable lvl1 = Std.GetRootNode(json) as Hashtable;
            if ((lvl1 == null) || !lvl1.ContainsKey("data"))
            {
                return null;
            }
            ArrayList xqJsonNodeValues = lvl1["data"] as ArrayList;
            if ((xqJsonNodeValues == null) || (xqJsonNodeValues.Count == 0))
            {
                return null;
            }
            List<AnjukeXq> xqs = new List<AnjukeXq>(xqJsonNodeValues.Count);
            foreach (Hashtable node in xqJsonNodeValues)
            {
                AnjukeXq xqNode = new AnjukeXq {
                    description = node["description"].ToString(),
                    isa = node["isa"].ToString(),
                    keyword = node["keyword"].ToString(),
                    letter = node["letter"].ToString(),
                    link = node["link"].ToString(),
                    pinyin = node["pinyin"].ToString(),
                    price = node["price"].ToString(),
                    type = node["type"].ToString()
                };
                xqs.Add(xqNode);
            }
            List<string> strList = new List<string>(xqs.Count);
            foreach (AnjukeXq xqNode2 in xqs)
            {
                strList.Add(xqNode2.keyword);
            }
            // Candidate strings and possibleText grow in step: a " | " part is added to both only
            // when the matching hint is given. Example: xq "A", wymc "W" and an empty comm give
            // possibleText "A | W" and candidates "keyword | first description part".
            string possibleText = xq;
            if (!string.IsNullOrEmpty(wymc))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    // Adds the description part before the first '-', or the whole description
                    // when it has no '-'; "X-Y-Z" gives "X".
                    strList[i] = strList[i] + " | " + ((xqs[i].description.IndexOf('-') > -1) ? xqs[i].description.Split(new char[] { '-' })[0] : xqs[i].description);
                }
                possibleText = possibleText + " | " + wymc;
            }
            if (!string.IsNullOrEmpty(comm))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    // Adds the part between the first and second '-', or nothing when there is no
                    // '-'; "X-Y-Z" gives "Y".
                    strList[i] = strList[i] + " | " + ((xqs[i].description.IndexOf('-') > -1) ? xqs[i].description.Split(new char[] { '-' })[1] : "");
                }
                possibleText = possibleText + " | " + comm;
            }
            int sel = Std.GetPossibleIndex(strList, possibleText);
            string price = xqs[sel].price;
            // Counts the leading ASCII digits of price. No digits gives "0". Digits alone, or
            // digits followed by character 0x5143, keep just the digits, so "8500" stays "8500".
            // Digits followed by 0x4e07 are multiplied by 10000, so "2" then 0x4e07 gives "20000".
            // Any other following character, such as '.', leaves price as it was.
            int ind = 0;
            while (ind < price.Length)
            {
                if ((price[ind] < '0') || (price[ind] > '9'))
                {
                    break;
                }
                ind++;
            }
            if (ind == 0)
            {
                xqs[sel].price = "0";
            }
            else if ((ind >= price.Length) || (price[ind] == 0x5143))
            {
                xqs[sel].price = price.Substring(0, ind);
            }
            else if (price[ind] == 0x4e07)
            {
                xqs[sel].price = (float.Parse(price.Substring(0, ind)) * 10000f).ToString();
            }
            return xqs[sel];
        }

        /// <summary>
        /// Finds the city's subdomain in anjuke_.dml, downloads that subdomain's home page, and
        /// keeps the text after "cID: '" up to the next quote as the city id.
        /// </summary>
        private static AnjukeXq GetAnjukeTip(string xq, string wymc, string comm)
        {
            if (AnjukeCityId == null)
            {
                // Set before the lookup, so a lookup that throws is not retried and later calls go
                // on with the empty id.
                AnjukeCityId = "";
                string anjukeSubdomain = "";
                string homeCity = HouseClient.HouseGlobal.CurrentUser.City;
                string citysDmlFilePath = Directory.GetCurrentDirectory() + "/zentera/citys/anjuke_.dml";
                // Splits on CR or LF and drops blank lines; each line is expected as name=value.
                string[] lineSplitter = File.ReadAllText(citysDmlFilePath).Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lineSplitter)
                {
                    string[] cs = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    // Matches when either name contains the other, and the first match wins. An
                    // empty home city matches the first line, since every string contains the
                    // empty string. A line without '=' makes cs[1] throw.
                    if (cs[0].Contains(homeCity) || homeCity.Contains(cs[0]))
                    {
                        anjukeSubdomain = cs[1];
                        break;
                    }
                }
                string indexHtml = R.DownloadString("http://" + anjukeSubdomain + ".anjuke.com");
                AnjukeCityId = Std.TrySubString(indexHtml, "cID: '", "'", 0);
            }
            return AnjukeTip(AnjukeCityId, xq, wymc, comm);
        }

        /// <summary>
        /// Searches the site's XML building list for xq, picks one candidate and fetches its price
        /// by newcode with a second request. A non-empty cityEn becomes a host part with a trailing
        /// dot; an empty one leaves the host without a city part. Returns null when the XML root
        /// has no children.
        /// </summary>
        private static FangXq FangTip(string cityEn, string xq, string wymc, string comm)
        {
            if (!string.IsNullOrEmpty(cityEn))
            {
                cityEn = cityEn + ".";
            }
            StringBuilder sb = new StringBuilder();
            // Escapes only non-ASCII characters, as %u plus four lowercase hex digits: 'é'
            // (U+00E9) becomes "%u00e9". ASCII characters, including '&' and spaces, pass through
            // unchanged.
            foreach (char c in xq)
            {
                if (c <= '\x007f')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append("%u" + ((int) c).ToString("x4"));
                }
            }
            string xqFindUrl = "http://esf." + cityEn + "fang.com/newsecond/sale_info/GetLouDongList.aspx?type=5&t=&key=" + sb.ToString();
            // Sets the encoding of responses on the shared client. Later requests keep this
            // setting until Tc58Tip or AnjukeTip sets UTF-8.
            R.AcceptEncoding = Encoding.GetEncoding("gbk");
            string xqListXmlString = R.DownloadString(xqFindUrl);
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the response are not
            // fetched.
            doc.XmlResolver = null;
            doc.LoadXml(xqListXmlString);
            XmlElement root = doc.DocumentElement;
            if (root.ChildNodes.Count == 0)
            {
                return null;
            }
            List<FangXq> xqs = new List<FangXq>();
            // Each child of the root must be an element, because a text or comment child makes
            // this cast throw. A missing tag leaves the matching field null.
            foreach (XmlElement projectNode in root.ChildNodes)
            {
                FangXq fx = new FangXq();
                XmlNodeList t = projectNode.GetElementsByTagName("projname");
                if ((t != null) && (t.Count > 0))
                {
                    fx.projname = t[0].InnerText;
                }
                t = projectNode.GetElementsByTagName("newcode");
                if ((t != null) && (t.Count > 0))
                {
                    fx.newcode = t[0].InnerText;
                }
                t = projectNode.GetElementsByTagName("district");
                if ((t != null) && (t.Count > 0))
                {
                    fx.district = t[0].InnerText;
                }
                t = projectNode.GetElementsByTagName("address");
                if ((t != null) && (t.Count > 0))
                {
                    fx.address = t[0].InnerText;
                }
                t = projectNode.GetElementsByTagName("projtype");
                if ((t != null) && (t.Count > 0))
                {
                    fx.projtype = t[0].InnerText;
                }
                t = projectNode.GetElementsByTagName("comerce");
                if ((t != null) && (t.Count > 0))
                {
                    fx.comerce = t[0].InnerText;
                }
                xqs.Add(fx);
            }
            List<string> strList = new List<string>(xqs.Count);
            foreach (FangXq x in xqs)
            {
                strList.Add(x.projname);
            }
            string possibleText = xq;
            // Same parallel matching as in AnjukeTip, with district and comerce as the extra
            // parts.
            if (!string.IsNullOrEmpty(wymc))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    strList[i] = strList[i] + " | " + xqs[i].district;
                }
                possibleText = possibleText + " | " + wymc;
            }
            if (!string.IsNullOrEmpty(comm))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    strList[i] = strList[i] + " | " + xqs[i].comerce;
                }
                possibleText = possibleText + " | " + comm;
            }
            int sel = Std.GetPossibleIndex(strList, possibleText);
            string priceHtml = R.DownloadString("http://esf." + cityEn + "fang.com/newsecond/sale_info/GetHousePingGuPrice.aspx?newcode=" + xqs[sel].newcode);
            // Reads the "perprice" string from the second response; a missing value becomes "0".
            xqs[sel].Price = Std.TrySubString(priceHtml, "\"perprice\":\"", "\"", 0);
            if (string.IsNullOrEmpty(xqs[sel].Price))
            {
                xqs[sel].Price = "0";
            }
            return xqs[sel];
        }

        /// <summary>
        /// Looks up the city code in soufun_.dml once and caches it in FangCityEn; unlike the other
        /// lookups, no page is downloaded.
        /// </summary>
        private static FangXq GetFangTip(string xq, string wymc, string comm)
        {
            if (FangCityEn == null)
            {
                FangCityEn = "";
                string homeCity = HouseClient.HouseGlobal.CurrentUser.City;
                string citysDmlFilePath = Directory.GetCurrentDirectory() + "/zentera/citys/soufun_.dml";
                string[] lineSplitter = File.ReadAllText(citysDmlFilePath).Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lineSplitter)
                {
                    // Splits on '=' and '.', so for a line name=part.rest only the part before the
                    // first dot lands in cs[1].
                    string[] cs = line.Split("=.".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (cs[0].Contains(homeCity) || homeCity.Contains(cs[0]))
                    {
                        FangCityEn = cs[1];
                        break;
                    }
                }
            }
            return FangTip(FangCityEn, xq, wymc, comm);
        }

        /// <summary>
        /// Maps the r and m ids of a Tc58Xq to display text. wid is matched by "val" among the
        /// top-level entries of localArea, and cid among the "values" of that entry's children.
        /// Returns the two texts as key and value, with an empty string for any id not found. Only
        /// the first top-level match is searched. localArea must be loaded, and a matched entry
        /// needs a "children" list, or the loops throw.
        /// </summary>
        private static DictionaryEntry GetWymcComm(string wid, string cid)
        {
            string wymc = "";
            string comm = "";
            foreach (Hashtable ht1 in localArea)
            {
                if (ht1["val"].ToString() == wid)
                {
                    wymc = ht1["text"].ToString();
                    foreach (Hashtable ht2 in ht1["children"] as ArrayList)
                    {
                        foreach (Hashtable ht3 in ht2["values"] as ArrayList)
                        {
                            if (ht3["val"].ToString() == cid)
                            {
                                comm = ht3["text"].ToString();
                                break;
                            }
                        }
                        // Stops scanning the remaining children once cid has been found under one
                        // of them.
                        if (comm != "")
                        {
                            break;
                        }
                    }
                    break;
                }
            }
            return new DictionaryEntry(wymc, comm);
        }

        /// <summary>
        /// Queries the autocomplete endpoint for xq and city; the response must parse to a
        /// top-level array of objects. Missing keys leave fields null instead of throwing, and
        /// avg_price comes straight from the response with no second request. No encoding is set
        /// here, so the one left on R is used; in GetTipText that is the UTF-8 set by Tc58Tip, when
        /// that step got far enough to set it.
        /// </summary>
        private static GanjiXq GanjTip(string cityEn, string xq, string wymc, string comm)
        {
            string url = "http://www.ganji.com/ajax.php?_pdt=fang&module=xiaoqu_name_autocomplete&key=" + HttpUtility.UrlEncode(xq) + "&city=" + cityEn;
            string json = R.DownloadString(url);
            ArrayList lvl1 = Std.GetRootNode(json) as ArrayList;
            if ((lvl1 == null) || (lvl1.Count == 0))
            {
                return null;
            }
            List<GanjiXq> xqs = new List<GanjiXq>(lvl1.Count);
            foreach (Hashtable node in lvl1)
            {
                GanjiXq gx = new GanjiXq();
                if (node.ContainsKey("address"))
                {
                    gx.address = node["address"].ToString();
                }
                if (node.ContainsKey("avg_price"))
                {
                    gx.avg_price = node["avg_price"].ToString();
                }
                if (node.ContainsKey("city"))
                {
                    gx.city = node["city"].ToString();
                }
                if (node.ContainsKey("d_n"))
                {
                    gx.d_n = node["d_n"].ToString();
                }
                if (node.ContainsKey("latlng"))
                {
                    gx.latlng = node["latlng"].ToString();
                }
                if (node.ContainsKey("n"))
                {
                    gx.n = node["n"].ToString();
                }
                if (node.ContainsKey("name"))
                {
                    gx.name = node["name"].ToString();
                }
                if (node.ContainsKey("pinyin"))
                {
                    gx.pinyin = node["pinyin"].ToString();
                }
                if (node.ContainsKey("s_n"))
                {
                    gx.s_n = node["s_n"].ToString();
                }
                if (node.ContainsKey("x_id"))
                {
                    gx.x_id = node["x_id"].ToString();
                }
                xqs.Add(gx);
            }
            List<string> strList = new List<string>(xqs.Count);
            foreach (GanjiXq xqNode in xqs)
            {
                strList.Add(xqNode.name);
            }
            string possibleText = xq;
            // Same parallel matching, with d_n and s_n as the extra parts.
            if (!string.IsNullOrEmpty(wymc))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    strList[i] = strList[i] + " | " + xqs[i].d_n;
                }
                possibleText = possibleText + " | " + wymc;
            }
            if (!string.IsNullOrEmpty(comm))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    strList[i] = strList[i] + " | " + xqs[i].s_n;
                }
                possibleText = possibleText + " | " + comm;
            }
            int sel = Std.GetPossibleIndex(strList, possibleText);
            return xqs[sel];
        }

        /// <summary>
        /// Same one-time city lookup as GetAnjukeTip, reading ganjivip_.dml; the value from the
        /// file is used directly as the city parameter.
        /// </summary>
        private static GanjiXq GetGanjiTip(string xq, string wymc, string comm)
        {
            if (GanjiCityEn == null)
            {
                GanjiCityEn = "";
                string homeCity = HouseClient.HouseGlobal.CurrentUser.City;
                string citysDmlFilePath = Directory.GetCurrentDirectory() + "/zentera/citys/ganjivip_.dml";
                string[] lineSplitter = File.ReadAllText(citysDmlFilePath).Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lineSplitter)
                {
                    string[] cs = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (cs[0].Contains(homeCity) || homeCity.Contains(cs[0]))
                    {
                        GanjiCityEn = cs[1];
                        break;
                    }
                }
            }
            return GanjTip(GanjiCityEn, xq, wymc, comm);
        }

        /// <summary>
        /// Runs GetTc58Tip, GetGanjiTip, GetFangTip and GetAnjukeTip in that order, each in its own
        /// try/catch, so a failure in one adds an error line and the rest still run. The order
        /// matters because they share R's encoding and cookies. Each section ends in a blank line,
        /// and the final TrimEnd removes the trailing CR/LF.
        /// </summary>
        public static string GetTipText(string xq, string wymc, string comm)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                Tc58Xq tc58 = GetTc58Tip(xq, wymc, comm);
                if (tc58 == null)
                {
                    sb.AppendLine("58同城：未找到小区");
                }
                else
                {
                    sb.AppendLine("58同城：" + tc58.k + " -- 均价 " + tc58.Price + " 元/平米");
                    // r and m hold the display texts set by Tc58Tip, not the original ids.
                    sb.AppendLine(tc58.r + " - " + tc58.m + " - " + tc58.s);
                }
                sb.AppendLine();
            }
            catch
            {
                // The "\r\n" in the literal plus AppendLine leaves the same blank separator line
                // as the success path.
                sb.AppendLine("58同城：获取小区信息错误\r\n");
            }
            try
            {
                GanjiXq ganj = GetGanjiTip(xq, wymc, comm);
                if (ganj == null)
                {
                    sb.AppendLine("赶集网：未找到小区");
                }
                else
                {
                    sb.AppendLine("赶集网：" + ganj.name + " -- 均价 " + ganj.avg_price + " 元/平米");
                    sb.AppendLine(ganj.d_n + " - " + ganj.s_n + " - " + ganj.address);
                }
                sb.AppendLine();
            }
            catch
            {
                sb.AppendLine("赶集网：获取小区信息错误\r\n");
            }
            try
            {
                FangXq fx = GetFangTip(xq, wymc, comm);
                if (fx == null)
                {
                    sb.AppendLine("搜房帮：未找到小区");
                }
                else
                {
                    sb.AppendLine("搜房帮：" + fx.projname + " -- 均价 " + fx.Price + " 元/平米");
                    sb.AppendLine(fx.district + " - " + fx.comerce + " - " + fx.address);
                }
                sb.AppendLine();
            }
            catch
            {
                sb.AppendLine("搜房帮：获取小区信息错误\r\n");
            }
            try
            {
                AnjukeXq aj = GetAnjukeTip(xq, wymc, comm);
                if (aj == null)
                {
                    sb.AppendLine("安居客：未找到小区");
                }
                else
                {
                    sb.AppendLine("安居客：" + aj.keyword + " -- 均价 " + aj.price + " 元/平米");
                    // Spaces out the '-' separators of description.
                    sb.AppendLine((aj.description == null) ? "" : aj.description.Replace("-", " - "));
                }
                sb.AppendLine();
            }
            catch
            {
                sb.AppendLine("安居客：获取小区信息错误\r\n");
            }
            return sb.ToString().TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Looks up the city subdomain in 58vip_.dml once and stores it in cityEn58, which Tc58Tip
        /// needs for its page URLs. The value after "'area':'" on that city's home page becomes
        /// Tc58CityId. Tc58CityId is set to empty first, so a failed lookup is not retried;
        /// cityEn58 stays null when no line matches.
        /// </summary>
        private static Tc58Xq GetTc58Tip(string xq, string wymc, string comm)
        {
            if (Tc58CityId == null)
            {
                Tc58CityId = "";
                string homeCity = HouseClient.HouseGlobal.CurrentUser.City;
                string citysDmlFilePath = Directory.GetCurrentDirectory() + "/zentera/citys/58vip_.dml";
                string[] lineSplitter = File.ReadAllText(citysDmlFilePath).Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string line in lineSplitter)
                {
                    string[] cs = line.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (cs[0].Contains(homeCity) || homeCity.Contains(cs[0]))
                    {
                        cityEn58 = cs[1];
                        break;
                    }
                }
                string indexHtml = R.DownloadString("http://" + cityEn58 + ".58.com");
                Tc58CityId = Std.TrySubString(indexHtml, "'area':'", "'", 0);
            }
            return Tc58Tip(Tc58CityId, xq, wymc, comm);
        }

        /// <summary>
        /// Adds a supportcookie cookie to R, downloads the posting page for cityid, and cuts the
        /// text from "localArea": to the next ';' as JSON. A parse that yields no table throws at
        /// the indexer; a missing "values" array leaves localArea null, so the next call fetches
        /// again.
        /// </summary>
        private static void Get58LocalArea(string cityid)
        {
            R.Cookies.AddCookieHeader("supportcookie=true", "/", "58.com");
            string html = R.DownloadString("http://post.58.com/" + cityid + "/12/s5");
            string json = Std.TrySubString(html, "\"localArea\":", ";", 0);
            Hashtable ht = Std.GetRootNode(json) as Hashtable;
            localArea = ht["values"] as ArrayList;
        }

        /// <summary>
        /// Loads localArea on first use, queries the suggest endpoint and reads the "w" array,
        /// returning null when it is missing or empty; every entry must carry id, k, m, r and s.
        /// The chosen keyword is then searched on the city's list page. The first link after
        /// "&lt;ul&gt;" is opened, and the price span on that page is kept, or "0" when it is
        /// empty.
        /// </summary>
        private static Tc58Xq Tc58Tip(string cityId, string xq, string wymc, string comm)
        {
            if (localArea == null)
            {
                Get58LocalArea(cityId);
            }
            string url = "http://suggest.58.com.cn/searchsuggest_6.do?inputbox=" + HttpUtility.UrlEncode(xq) + "&cityid=" + cityId + "&type=1&callback=jQuery0&catid=12";
            R.AcceptEncoding = Encoding.UTF8;
            string jsonp = R.DownloadString(url);
            string json = Std.TrySubString(jsonp, jsonp.IndexOf('('), jsonp.LastIndexOf(')'));
            Hashtable lvl1 = Std.GetRootNode(json) as Hashtable;
            if ((lvl1 == null) || !lvl1.ContainsKey("w"))
            {
                return null;
            }
            ArrayList xqJsonNodeValues = lvl1["w"] as ArrayList;
            if ((xqJsonNodeValues == null) || (xqJsonNodeValues.Count == 0))
            {
                return null;
            }
            List<Tc58Xq> xqs = new List<Tc58Xq>();
            foreach (Hashtable node in xqJsonNodeValues)
            {
                Tc58Xq xqNode = new Tc58Xq {
                    id = node["id"].ToString(),
                    k = node["k"].ToString(),
                    m = node["m"].ToString(),
                    r = node["r"].ToString(),
                    s = node["s"].ToString()
                };
                xqs.Add(xqNode);
            }
            List<string> strList = new List<string>(xqs.Count);
            foreach (Tc58Xq xqNode in xqs)
            {
                strList.Add(xqNode.k);
            }
            string possibleText = xq;
            // Replaces r and m with display text; this must run before the hint parts below, which
            // read r and m.
            for (int i = 0; i < xqs.Count; i++)
            {
                DictionaryEntry entry = GetWymcComm(xqs[i].r, xqs[i].m);
                xqs[i].r = entry.Key as string;
                xqs[i].m = entry.Value as string;
            }
            if (!string.IsNullOrEmpty(wymc))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    strList[i] = strList[i] + " | " + xqs[i].r;
                }
                possibleText = possibleText + " | " + wymc;
            }
            if (!string.IsNullOrEmpty(comm))
            {
                for (int i = 0; i < xqs.Count; i++)
                {
                    strList[i] = strList[i] + " | " + xqs[i].m;
                }
                possibleText = possibleText + " | " + comm;
            }
            int sel = Std.GetPossibleIndex(strList, possibleText);
            string xqListUrl = "http://" + cityEn58 + ".58.com/xiaoqu/?key=" + HttpUtility.UrlEncode(xqs[sel].k);
            string xqListHtml = R.DownloadString(xqListUrl);
            // Takes the first href after the first "<ul>" as the detail page for the chosen
            // keyword.
            string xqUrl = Std.TrySubString(xqListHtml, "<a href=\"", "\"", xqListHtml.IndexOf("<ul>"));
            string xqHtml = R.DownloadString(xqUrl);
            xqs[sel].Price = Std.TrySubString(xqHtml, "<span class=\"moneyColor\">", "</span>", 0);
            if (string.IsNullOrEmpty(xqs[sel].Price))
            {
                xqs[sel].Price = "0";
            }
            return xqs[sel];
        }

        /// <summary>
        /// One autocomplete entry, one field per JSON key; AnjukeTip rewrites price to plain digits
        /// for the returned entry.
        /// </summary>
        private class AnjukeXq
        {
            public string description;
            public string isa;
            public string keyword;
            public string letter;
            public string link;
            public string pinyin;
            public string price;
            public string type;
        }

        /// <summary>
        /// One XML project entry; Price is filled by the second request in FangTip, for the chosen
        /// entry only.
        /// </summary>
        private class FangXq
        {
            public string address;
            public string comerce;
            public string district;
            public string newcode;
            public string Price;
            public string projname;
            public string projtype;
        }

        /// <summary>
        /// One autocomplete entry; fields stay null for keys the response lacks.
        /// </summary>
        private class GanjiXq
        {
            public string address;
            public string avg_price;
            public string city;
            public string d_n;
            public string latlng;
            public string n;
            public string name;
            public string pinyin;
            public string s_n;
            public string x_id;
        }

        /// <summary>
        /// One suggest entry. r and m start as ids and are replaced with display text by Tc58Tip,
        /// and Price is filled only for the chosen entry.
        /// </summary>
        private class Tc58Xq
        {
            public string id;
            public string k;
            public string m;
            public string Price;
            public string r;
            public string s;
        }
    }
}
