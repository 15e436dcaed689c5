using System.Text.RegularExpressions;
using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 租金付款方式：押几（DepositNum）付几（PayNum）。
    /// </summary>
    [ProtoContract]
    public class HousePayment
    {
        [ProtoMember(1)]
        public PaymentType PayType;
        /// <summary>付几个月</summary>
        [ProtoMember(2)]
        public int PayNum;
        /// <summary>押几个月</summary>
        [ProtoMember(3)]
        public int DepositNum;

        /// <summary>
        /// 解析 "押一付三"、"付3押1"、"季付"、"半年付"、"年付"、"面议" 这样的文字；认不出的为默认值（押0付0）。
        /// </summary>
        public static HousePayment Parse(string text)
        {
            HousePayment payment = new HousePayment();
            if (string.IsNullOrEmpty(text))
            {
                return payment;
            }
            if (text.Contains("面议"))
            {
                payment.PayType = PaymentType.Negotiable;
                return payment;
            }
            Match m = Regex.Match(text, @"押\s*([0-9]+|[一二两三四五六七八九十])");
            if (m.Success)
            {
                payment.DepositNum = ToNumber(m.Groups[1].Value);
            }
            m = Regex.Match(text, @"付\s*([0-9]+|[一二两三四五六七八九十])");
            if (m.Success)
            {
                payment.PayNum = ToNumber(m.Groups[1].Value);
            }
            else if (text.Contains("半年付"))
            {
                payment.PayNum = 6;
            }
            else if (text.Contains("年付"))
            {
                payment.PayNum = 12;
            }
            else if (text.Contains("季付"))
            {
                payment.PayNum = 3;
            }
            else if (text.Contains("月付"))
            {
                payment.PayNum = 1;
            }
            return payment;
        }

        /// <summary>付款方式的文字，如 "押一付三"、"半年付"、"年付"、"面议"（多数站点的选项）</summary>
        public string To58String()
        {
            if (PayType == PaymentType.Negotiable) return "面议";
            if (PayNum >= 12) return "年付";
            if (PayNum >= 6) return "半年付";
            return ToUpperString();
        }

        public string ToSoufunString()
        {
            return To58String();
        }

        public string ToBaixingString()
        {
            return To58String();
        }

        /// <summary>押几付几，数字用中文，如 "押一付三"；面议时为 "面议"</summary>
        public string ToUpperString()
        {
            if (PayType == PaymentType.Negotiable) return "面议";
            return "押" + CrawlHelper.CovertIntToToUpper(DepositNum) + "付" + CrawlHelper.CovertIntToToUpper(PayNum);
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
