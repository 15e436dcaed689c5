using System.Collections.Generic;
using System.Web;
using Openlab.Utils.Html;

namespace Partner.Obletix.Entity
{
    /// <summary>
    /// 服务器页面中下拉框的一个选项（如数据年份）。
    /// </summary>
    public class OtherArgsItem
    {
        public string Text;

        public string Value;

        /// <summary>
        /// 取页面中 id 为 selectId 的下拉框的选项；没有这个下拉框时为空列表。
        /// </summary>
        public static void GetArgs(string html, string selectId, out List<OtherArgsItem> list)
        {
            list = new List<OtherArgsItem>();
            HtmlDocument doc = HtmlDocument.Create(html);
            HtmlElement select = doc.GetElementById(selectId);
            if (select == null)
            {
                return;
            }
            foreach (HtmlElement option in select.GetElementsByTagName("option"))
            {
                list.Add(new OtherArgsItem() { Text = HttpUtility.HtmlDecode(option.Text).Trim(), Value = option.GetAttributeString("value", option.Text).Trim() });
            }
        }
    }
}
