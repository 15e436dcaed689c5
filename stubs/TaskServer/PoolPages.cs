// Part of the task-server stand-in: the pages of the personal-listing pool. SCondition.aspx and S.aspx
// (JSON, the newer pool window) and default.aspx (HTML, the older pool window), answered from the
// listings the server holds.
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using belteRo.PSV2.PBArgs;
using HouseClient;
using HouseClient.WebInfoExtracter;
using Newtonsoft.Json;

namespace TaskServer
{
    public static class PoolPages
    {
        private const int ListPageSize = 30;

        private static readonly SpiderType[] ListPageSpiderTypes = { SpiderType.Rent, SpiderType.Sell, SpiderType.WantedRent, SpiderType.WantedBuy };

        /// <summary>
        /// The search choices of a city: its areas with their sub-areas, the source sites and the
        /// years of each kind.
        /// </summary>
        public static string Condition(TaskStore store, string city)
        {
            Dictionary<string, List<string>> wymcCommon = new Dictionary<string, List<string>>();
            Dictionary<string, string> websites = new Dictionary<string, string>();
            Dictionary<SpiderType, Dictionary<string, string>> years = new Dictionary<SpiderType, Dictionary<string, string>>();
            foreach (SpiderType type in ListPageSpiderTypes)
            {
                years[type] = new Dictionary<string, string>();
            }
            foreach (TaskStore.Listing item in store.Listings())
            {
                if (item.Info.City != city)
                {
                    continue;
                }
                RemindHouseDetail detail = item.Info.HouseInfo;
                if (!string.IsNullOrEmpty(detail.Wymc))
                {
                    if (!wymcCommon.ContainsKey(detail.Wymc))
                    {
                        wymcCommon[detail.Wymc] = new List<string>();
                    }
                    if (!string.IsNullOrEmpty(detail.CommName) && !wymcCommon[detail.Wymc].Contains(detail.CommName))
                    {
                        wymcCommon[detail.Wymc].Add(detail.CommName);
                    }
                }
                websites[item.Info.WebsiteKey] = store.WebsiteName(item.Info.WebsiteKey);
                if (years.ContainsKey(item.Info.SpiderType))
                {
                    years[item.Info.SpiderType][item.Info.PublishTime.Year.ToString()] = item.Info.PublishTime.Year + "年";
                }
            }
            Dictionary<string, object> result = new Dictionary<string, object>();
            result["WymcCommon"] = wymcCommon;
            result["Website"] = websites;
            result["YearRent"] = years[SpiderType.Rent];
            result["YearSell"] = years[SpiderType.Sell];
            result["YearToHire"] = years[SpiderType.WantedRent];
            result["YearToBuy"] = years[SpiderType.WantedBuy];
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// One page of the listings that match the search (-1 or empty: any), every text URL-encoded.
        /// </summary>
        public static string Search(TaskStore store, string json)
        {
            ObletixSearchArg arg = JsonConvert.DeserializeObject<DrabetecSearchReq>(json).Arg;
            List<TaskStore.Listing> found = store.Listings().FindAll(l => Matches(l, arg));
            int pageSize = arg.PageSize > 0 ? arg.PageSize : ListPageSize;
            int pageIndex = Math.Max(arg.PageIndex, 1);
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            foreach (TaskStore.Listing item in Page(found, pageIndex, pageSize))
            {
                RemindHouseInfo info = item.Info;
                RemindHouseDetail detail = info.HouseInfo;
                Dictionary<string, object> row = new Dictionary<string, object>();
                row["HouseId"] = item.HouseId;
                row["WebsiteKey"] = info.WebsiteKey;
                row["PageUrl"] = Encode(info.PageURL);
                row["RefreshTime"] = Encode(info.PublishTime.ToString("yyyy-MM-dd HH:mm"));
                row["SubType"] = Encode(SubTypeText(info.SubType));
                row["AreaName"] = Encode(detail.AreaName);
                row["Title"] = Encode(string.IsNullOrEmpty(detail.Title) ? info.Title : detail.Title);
                row["Price"] = Encode(detail.Price);
                row["UnitPrice"] = Encode(UnitPrice(detail));
                row["BuildArea"] = Encode(detail.Area);
                row["HouseType"] = Encode(detail.OtherHouseType);
                row["FloorType"] = Encode(detail.Floor);
                row["FitmentType"] = Encode(detail.FitmentType);
                row["Address"] = Encode(detail.Address);
                row["WebsiteName"] = Encode(store.WebsiteName(info.WebsiteKey));
                row["Contacter"] = Encode(detail.Contacter);
                row["ContacterTelNO"] = Encode(detail.ContacterTel);
                row["ContacterTelNOImgUrl"] = Encode(detail.ContacterTelImgUrl);
                rows.Add(row);
            }
            Dictionary<string, object> result = new Dictionary<string, object>();
            result["DataCount"] = found.Count;
            result["PageCount"] = (found.Count + pageSize - 1) / pageSize;
            result["DataList"] = rows;
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// The older pool window's page: city name, areas, the year choice, the listing table and the
        /// page count. args holds, comma-separated and each URL-encoded: kind (0 rent, 1 sell,
        /// 2 wanted rent, 3 wanted buy), area[:sub-area], year, order, keyword.
        /// </summary>
        public static string ListPage(TaskStore store, string cityKey, string page, string args)
        {
            string[] items = (args ?? string.Empty).Split(',');
            string[] values = new string[5];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = i < items.Length ? HttpUtility.UrlDecode(items[i]) : string.Empty;
            }
            int kind;
            int.TryParse(values[0], out kind);
            string[] wymc = values[1].Split(':');
            int year;
            int.TryParse(values[2], out year);
            string keyword = values[4];

            ObletixSearchArg arg = new ObletixSearchArg();
            arg.SpiderType = (int)ListPageSpiderTypes[kind >= 0 && kind < 4 ? kind : 0];
            arg.Wymc = wymc[0];
            arg.Common = wymc.Length > 1 ? wymc[1] : null;
            arg.Year = year > 0 ? year : -1;
            arg.Keyword = keyword;
            arg.SubType = arg.Room = arg.Floor = arg.Fitment = arg.Price_B = arg.Price_E = arg.BuileArea_B = arg.BuileArea_E = -1;

            string cityText = cityKey;
            List<TaskStore.Listing> inCity = store.Listings().FindAll(l => l.Region.Province.Key + "-" + l.Region.City.Key == cityKey);
            if (inCity.Count > 0)
            {
                cityText = inCity[0].Info.City;
            }
            arg.City = cityText;
            List<TaskStore.Listing> found = inCity.FindAll(l => Matches(l, arg));

            StringBuilder sb = new StringBuilder("<html><body>");
            sb.AppendFormat("<span>所在城市：{0}</span>", HttpUtility.HtmlEncode(cityText));
            List<string> wymcList = new List<string>();
            List<string> commonList = new List<string>();
            List<int> years = new List<int>();
            foreach (TaskStore.Listing item in inCity)
            {
                RemindHouseDetail detail = item.Info.HouseInfo;
                if (!string.IsNullOrEmpty(detail.Wymc) && !wymcList.Contains(detail.Wymc))
                {
                    wymcList.Add(detail.Wymc);
                }
                if (detail.Wymc == arg.Wymc && !string.IsNullOrEmpty(detail.CommName) && !commonList.Contains(detail.CommName))
                {
                    commonList.Add(detail.CommName);
                }
                if (!years.Contains(item.Info.PublishTime.Year))
                {
                    years.Add(item.Info.PublishTime.Year);
                }
            }
            sb.Append("<dl><dt>区域:</dt><dd><div class=\"area clearfix\">");
            foreach (string name in wymcList)
            {
                sb.AppendFormat("<a>{0}</a>", HttpUtility.HtmlEncode(name));
            }
            sb.Append("</div><div class=\"subarea clearfix\">");
            foreach (string name in commonList)
            {
                sb.AppendFormat("<a>{0}</a>", HttpUtility.HtmlEncode(name));
            }
            sb.Append("</div></dd></dl><select id=\"HouseOfDataYearArgs\"><option value=\"0\">近期</option>");
            years.Sort((a, b) => b.CompareTo(a));
            foreach (int y in years)
            {
                sb.AppendFormat("<option value=\"{0}\">{0}年</option>", y);
            }
            sb.Append("</select><table class=\"datalisttable\">");
            int pageIndex;
            int.TryParse(page, out pageIndex);
            foreach (TaskStore.Listing item in Page(found, Math.Max(pageIndex, 1), ListPageSize))
            {
                RemindHouseInfo info = item.Info;
                RemindHouseDetail detail = info.HouseInfo;
                sb.AppendFormat("<tr id=\"tr_hd_{0}\"><td>{1:yyyy-MM-dd HH:mm}</td><td>{2}</td><td>{3}</td>", item.HouseId, info.PublishTime, H(detail.Wymc), H(detail.AreaName));
                sb.AppendFormat("<td><a tag=\"title\" houseid=\"{0}\" websitekey=\"{1}\" href=\"{2}\">{3}</a></td>", item.HouseId, H(info.WebsiteKey), H(info.PageURL), H(string.IsNullOrEmpty(detail.Title) ? info.Title : detail.Title));
                sb.AppendFormat("<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td>", H(detail.Price), H(detail.Area), H(detail.OtherHouseType), H(detail.Floor), H(detail.Contacter));
                sb.AppendFormat("<td><img src=\"images/baidu_s.png\" />{0}</td></tr>", H(detail.ContacterTel));
            }
            sb.AppendFormat("</table><div class=\"pageBox\"><ul><li>共{0}页</li></ul></div></body></html>", (found.Count + ListPageSize - 1) / ListPageSize);
            return sb.ToString();
        }

        /// <summary>
        /// The page of a listing whose address is on this server (the settings file's listings), by its
        /// path; null for any other path.
        /// </summary>
        public static string HousePage(TaskStore store, string path)
        {
            Uri uri = null;
            TaskStore.Listing item = store.Listings().Find(l => Uri.TryCreate(l.Info.PageURL, UriKind.Absolute, out uri) && uri.Host == "127.0.0.1" && uri.AbsolutePath == path);
            if (item == null)
            {
                return null;
            }
            RemindHouseDetail detail = item.Info.HouseInfo;
            return string.Format("<html><head><title>{0}</title></head><body><h1>{0}</h1><p>{1} {2} {3} {4}</p><p>{5} {6} {7}</p><p>{8} {9}</p><div>{10}</div></body></html>",
                H(item.Info.Title), H(detail.Price), H(detail.OtherHouseType), H(detail.Area), H(detail.Floor), H(detail.Wymc), H(detail.AreaName), H(detail.Address), H(detail.Contacter), H(detail.ContacterTel), H(detail.Content));
        }

        private static bool Matches(TaskStore.Listing item, ObletixSearchArg arg)
        {
            RemindHouseInfo info = item.Info;
            RemindHouseDetail detail = info.HouseInfo;
            float price = Number(detail.Price);
            float area = Number(detail.Area);
            return (string.IsNullOrEmpty(arg.City) || info.City == arg.City)
                && (int)info.SpiderType == arg.SpiderType
                && (string.IsNullOrEmpty(arg.Wymc) || detail.Wymc == arg.Wymc)
                && (string.IsNullOrEmpty(arg.Common) || detail.CommName == arg.Common)
                && (string.IsNullOrEmpty(arg.WebsiteKey) || info.WebsiteKey == arg.WebsiteKey)
                && (arg.Year <= 0 || info.PublishTime.Year == arg.Year)
                && (arg.SubType < 0 || WorkSheet(info.SubType) == arg.SubType)
                && (arg.Room < 0 || Leading(detail.OtherHouseType) == arg.Room || (arg.RoomOper == ">" && Leading(detail.OtherHouseType) > arg.Room))
                && (arg.Floor < 0 || Leading(detail.Floor) == arg.Floor || (arg.FloormOper == ">" && Leading(detail.Floor) > arg.Floor))
                && (arg.Fitment < 0 || FitmentIndex(detail.FitmentType) == arg.Fitment)
                && (arg.Price_B <= 0 || price >= arg.Price_B)
                && (arg.Price_E <= 0 || price <= arg.Price_E)
                && (arg.BuileArea_B <= 0 || area >= arg.BuileArea_B)
                && (arg.BuileArea_E <= 0 || area <= arg.BuileArea_E)
                && (string.IsNullOrEmpty(arg.Keyword) || Contains(info.Title, arg.Keyword) || Contains(detail.Title, arg.Keyword) || Contains(detail.Address, arg.Keyword) || Contains(detail.AreaName, arg.Keyword));
        }

        private static List<TaskStore.Listing> Page(List<TaskStore.Listing> list, int pageIndex, int pageSize)
        {
            int start = (pageIndex - 1) * pageSize;
            return start >= list.Count ? new List<TaskStore.Listing>() : list.GetRange(start, Math.Min(pageSize, list.Count - start));
        }

        /// <summary>
        /// The pool's kinds of property: 0 homes, 1 shops and other business property, 2 offices.
        /// </summary>
        private static int WorkSheet(HouseDataSubType subType)
        {
            if (subType == HouseDataSubType.House || subType == HouseDataSubType.Villa)
            {
                return (int)WorkSheetType.住宅;
            }
            return subType == HouseDataSubType.Office ? (int)WorkSheetType.办公 : (int)WorkSheetType.商业;
        }

        private static string SubTypeText(HouseDataSubType subType)
        {
            return ((WorkSheetType)WorkSheet(subType)).ToString();
        }

        /// <summary>
        /// The window's fitment choices in order: 1 毛坯, 2 简单, 3 中装, 4 精装, 5 豪装.
        /// </summary>
        private static int FitmentIndex(string fitment)
        {
            string[] names = { "毛坯", "简", "中", "精", "豪" };
            for (int i = 0; i < names.Length; i++)
            {
                if (Contains(fitment, names[i]))
                {
                    return i + 1;
                }
            }
            return 0;
        }

        private static string UnitPrice(RemindHouseDetail detail)
        {
            float price = Number(detail.Price);
            float area = Number(detail.Area);
            return price > 0 && area > 0 ? Math.Round(price * 10000 / area).ToString() : string.Empty;
        }

        /// <summary>
        /// The number a text starts with (e.g. 1800 of "1800元/月"), 0 without one.
        /// </summary>
        private static float Number(string text)
        {
            int end = 0;
            text = text ?? string.Empty;
            while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.'))
            {
                end++;
            }
            float value;
            return float.TryParse(text.Substring(0, end), out value) ? value : 0;
        }

        private static int Leading(string text)
        {
            return (int)Number(text);
        }

        private static bool Contains(string text, string part)
        {
            return text != null && text.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static string Encode(string text)
        {
            return HttpUtility.UrlEncode(text ?? string.Empty);
        }

        private static string H(string text)
        {
            return HttpUtility.HtmlEncode(text ?? string.Empty);
        }
    }
}
