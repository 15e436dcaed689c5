using System.Text.RegularExpressions;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 58同城房源页上的联系人和电话。
    /// </summary>
    public static class TC58CustomerHelper
    {
        private static readonly Regex Mobile = new Regex(@"(?<!\d)1[3-9]\d{9}(?!\d)");

        /// <summary>
        /// 已解析出的电话（tel）不完整（带*号或为空）时，在页面上找一个完整的手机号；
        /// remindText 记房源是否标为个人房源。找到完整电话时返回 true。
        /// </summary>
        public static bool TryGetCustomer(HouseDataSubType subType, HouseDataType dataType, CollectContext context, string tel, out string customerTel, out string customer, out string remindText)
        {
            customerTel = string.Empty;
            customer = string.Empty;
            remindText = FFHelper.ContainsString(context.Html, "个人房源") ? "个人" : string.Empty;
            if (!string.IsNullOrEmpty(tel) && !tel.Contains("*"))
            {
                customerTel = tel;
                return true;
            }
            Match m = Mobile.Match(context.Html ?? string.Empty);
            if (!m.Success)
            {
                return false;
            }
            customerTel = m.Value;
            string name;
            if (FFHelper.TrySubString1(context.Html, "联系人", "<", out name))
            {
                customer = FFHelper.ClearStrings(FFHelper.ClearHTML(name), "：", ":").Trim();
            }
            return true;
        }
    }
}
