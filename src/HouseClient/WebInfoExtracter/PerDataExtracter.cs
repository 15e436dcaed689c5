using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Openlab.Utils.Html;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 从网页上的一段文字解析房源字段（价格、面积、楼层、户型、年代、图片）写入 HouseData。
    /// 传入的文字可以带HTML，先清除再解析；解析不出时不改动原值并返回 false。
    /// </summary>
    public static class PerDataExtracter
    {
        private static readonly Regex Number = new Regex(@"\d+(\.\d+)?");

        /// <summary>
        /// 价格取第一个数（单位照页面：售价为万，租金为元/月）；区间如 "1500-2000" 取下限。
        /// </summary>
        public static bool TryParsePrice(string text, ref HouseData data)
        {
            float value = FirstNumber(text);
            if (value <= 0)
            {
                return false;
            }
            data.Price = value;
            return true;
        }

        /// <summary>
        /// 面积取第一个数（平方米）。
        /// </summary>
        public static bool TryParseBuildArea(string text, ref HouseData data)
        {
            float value = FirstNumber(text);
            if (value <= 0)
            {
                return false;
            }
            data.BuildArea = value;
            return true;
        }

        /// <summary>
        /// 楼层：数字按 HouseFloor.Create1 的规则读（"5/18"、"第5层(共18层)"、"共18层"、只有一个数为所在层）；
        /// 写 "低/中/高(底/顶)楼层" 而没给所在层时，唯一的数是总层数，所在层按总层数的 1/4、1/2、3/4 估算。
        /// 读出的非零值才写入。
        /// </summary>
        public static bool TryParseHouseFloor(string text, ref HouseData data)
        {
            string s = Normalize(text).Replace(" ", string.Empty);
            HouseFloor floor = HouseFloor.Create1(s);
            Match level = Regex.Match(s, "[低中高底顶]");
            if (level.Success && (floor.FloorNum == 0 || !Regex.IsMatch(s, @"\d+层?[/／]|\d+层.*共")))
            {
                int num = floor.FloorNum > 0 ? floor.FloorNum : floor.ProFloor;
                floor.FloorNum = num;
                floor.ProFloor = level.Value == "中" ? num / 2 : level.Value == "高" || level.Value == "顶" ? num * 3 / 4 : num / 4;
                floor.ProFloor = num > 0 ? Math.Max(1, floor.ProFloor) : 0;
            }
            if (floor.ProFloor == 0 && floor.FloorNum == 0)
            {
                return false;
            }
            if (floor.ProFloor != 0)
            {
                data.HouseFloor.ProFloor = floor.ProFloor;
            }
            if (floor.FloorNum != 0)
            {
                data.HouseFloor.FloorNum = floor.FloorNum;
            }
            return true;
        }

        /// <summary>
        /// 户型：有 "几室" 或 "几房" 时按 HouseType.ParseSouFun 读 "3室2厅1卫1厨1阳台"，文字里没有的项不变。
        /// </summary>
        public static bool TryParseHouseType1(string text, ref HouseData data)
        {
            string s = Normalize(text);
            if (!Regex.IsMatch(s, @"[0-9一二两三四五六七八九十]\s*[室房]"))
            {
                return false;
            }
            data.HouseType.ParseSouFun(s);
            return true;
        }

        /// <summary>
        /// 同 TryParseHouseType1，但厅、卫没写或为 0 时按 1 计（如 "3居"）。
        /// </summary>
        public static bool TryParseHouseType2(string text, ref HouseData data)
        {
            if (!TryParseHouseType1(text, ref data))
            {
                return false;
            }
            if (data.HouseType.OfficeCount == 0)
            {
                data.HouseType.OfficeCount = 1;
            }
            if (data.HouseType.ToiletCount == 0)
            {
                data.HouseType.ToiletCount = 1;
            }
            return true;
        }

        /// <summary>
        /// 建成年份（四位数，1900～2100），没有时为 0。
        /// </summary>
        public static int ParseHouseYear(string text)
        {
            foreach (Match m in Regex.Matches(Normalize(text), @"(?<!\d)\d{4}(?!\d)"))
            {
                int year = int.Parse(m.Value);
                if (year >= 1900 && year <= 2100)
                {
                    return year;
                }
            }
            return 0;
        }

        /// <summary>
        /// 由 img 元素建房源图片：地址取 src（为空时取 data-src、data-original、original），
        /// 标题取 alt（为空时取 title）。
        /// </summary>
        public static HouseImage ParseHouseImageByImageHtmlElement(HtmlElement element)
        {
            HouseImage image = new HouseImage();
            foreach (string name in new string[] { "src", "data-src", "data-original", "original" })
            {
                string url = element.GetAttributeString(name, string.Empty).Trim();
                if (url.Length > 0)
                {
                    image.Image = url;
                    break;
                }
            }
            string title = element.GetAttributeString("alt", string.Empty).Trim();
            if (title.Length == 0)
            {
                title = element.GetAttributeString("title", string.Empty).Trim();
            }
            image.Title = title;
            return image;
        }

        /// <summary>
        /// 解析列表页上的发布/更新时间写入 info.PublishTime（以服务器时间为准）：认 "刚刚"、
        /// "5分钟前"、"2小时前"、"3天前"、"今天 12:30"、"昨天"、"前天"、"12-05"、"12月5日"、
        /// "2016-12-05 10:20" 等。解析不出，或比服务器时间早 3 天以上的，返回 false（提醒只要新房源）。
        /// </summary>
        public static bool TryParseTime(string text, ref RemindHouseInfo info)
        {
            string s = FFHelper.ClearHTML(text);
            DateTime now = HouseGlobal.SrvDateTime;
            DateTime time;
            Match m;
            if (s.Length == 0)
            {
                return false;
            }
            if (s.Contains("刚刚"))
            {
                time = now;
            }
            else if ((m = Regex.Match(s, @"(\d+)\s*(秒|分钟|小时|天)前")).Success)
            {
                int n = int.Parse(m.Groups[1].Value);
                switch (m.Groups[2].Value)
                {
                    case "秒": time = now.AddSeconds(-n); break;
                    case "分钟": time = now.AddMinutes(-n); break;
                    case "小时": time = now.AddHours(-n); break;
                    default: time = now.AddDays(-n); break;
                }
            }
            else if (s.StartsWith("今天") || s.StartsWith("昨天") || s.StartsWith("前天"))
            {
                time = now.Date.AddDays(s.StartsWith("今天") ? 0 : s.StartsWith("昨天") ? -1 : -2);
                m = Regex.Match(s, @"(\d{1,2}):(\d{2})");
                if (m.Success)
                {
                    time = time.AddHours(int.Parse(m.Groups[1].Value)).AddMinutes(int.Parse(m.Groups[2].Value));
                }
            }
            else if ((m = Regex.Match(s, @"^(?:(\d{4})[-/年.])?(\d{1,2})[-/月.](\d{1,2})日?\s*(?:(\d{1,2}):(\d{2}))?")).Success)
            {
                int year = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : now.Year;
                int month = int.Parse(m.Groups[2].Value);
                int day = int.Parse(m.Groups[3].Value);
                if (month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(year, month))
                {
                    return false;
                }
                time = new DateTime(year, month, day);
                if (m.Groups[4].Success)
                {
                    time = time.AddHours(int.Parse(m.Groups[4].Value)).AddMinutes(int.Parse(m.Groups[5].Value));
                }
                if (!m.Groups[1].Success && time > now.AddDays(1))
                {
                    time = time.AddYears(-1);
                }
            }
            else if (!DateTime.TryParse(text.Trim(), out time))
            {
                return false;
            }
            if (time < now.AddDays(-3))
            {
                return false;
            }
            info.PublishTime = time;
            return true;
        }

        private static float FirstNumber(string text)
        {
            Match m = Number.Match(Normalize(text).Replace(",", string.Empty));
            float value;
            return m.Success && float.TryParse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// 清除HTML，全角数字换成半角。
        /// </summary>
        private static string Normalize(string text)
        {
            char[] chars = FFHelper.ClearHTML(text).ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] >= '０' && chars[i] <= '９')
                {
                    chars[i] = (char)('0' + chars[i] - '０');
                }
            }
            return new string(chars);
        }
    }
}
