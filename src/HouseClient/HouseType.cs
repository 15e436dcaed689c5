using System.Text.RegularExpressions;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 户型：几室几厅几卫几厨几阳台。
    /// </summary>
    [ProtoContract]
    public class HouseType
    {
        [ProtoMember(1)]
        public int RoomCount;
        /// <summary>厅</summary>
        [ProtoMember(2)]
        public int OfficeCount;
        [ProtoMember(3)]
        public int ToiletCount;
        [ProtoMember(4)]
        public int CookroomCount;
        [ProtoMember(5)]
        public int BalconyCount;

        public HouseType()
        {
        }

        /// <summary>由 "3室2厅1卫" 这样的文字建立。</summary>
        public HouseType(string text)
        {
            ParseSouFun(text);
        }

        /// <summary>
        /// 解析 "3室2厅1厨1卫1阳台" 这样的文字，"房" 同 "室"、"阳" 同 "阳台"，中文数字也认；文字里没有的项保持原值。
        /// </summary>
        public void ParseSouFun(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            foreach (Match m in Regex.Matches(text, @"([0-9]+|[一二两三四五六七八九十])\s*(室|房|厅|卫|厨|阳)"))
            {
                int n = ToNumber(m.Groups[1].Value);
                switch (m.Groups[2].Value)
                {
                    case "室":
                    case "房":
                        RoomCount = n;
                        break;
                    case "厅":
                        OfficeCount = n;
                        break;
                    case "卫":
                        ToiletCount = n;
                        break;
                    case "厨":
                        CookroomCount = n;
                        break;
                    case "阳":
                        BalconyCount = n;
                        break;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("{0}室{1}厅{2}卫", RoomCount, OfficeCount, ToiletCount);
        }

        private static int ToNumber(string s)
        {
            int n;
            if (int.TryParse(s, out n))
            {
                return n;
            }
            return s == "两" ? 2 : "一二三四五六七八九十".IndexOf(s) + 1;
        }
    }
}
