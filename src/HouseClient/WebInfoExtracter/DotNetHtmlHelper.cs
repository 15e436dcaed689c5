using System;
using System.Windows.Forms;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 在 WinForms 浏览器的文档（System.Windows.Forms.HtmlDocument）里找元素。
    /// </summary>
    public static class DotNetHtmlHelper
    {
        /// <summary>
        /// 找第一个标签为 tagName、class 等于 className 的元素。
        /// </summary>
        public static bool TryGetTopElementByClass(HtmlDocument doc, string tagName, string className, ref HtmlElement element)
        {
            if (doc == null)
            {
                return false;
            }
            foreach (HtmlElement el in doc.GetElementsByTagName(tagName))
            {
                // IE 把 class 属性叫作 className
                string cls = el.GetAttribute("className");
                if (string.IsNullOrEmpty(cls))
                {
                    cls = el.GetAttribute("class");
                }
                if (string.Equals(cls, className, StringComparison.OrdinalIgnoreCase))
                {
                    element = el;
                    return true;
                }
            }
            return false;
        }
    }
}
