using System.Collections.Generic;
using System.Text;
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    /// <summary>
    /// 区域和板块：值为“区域”或“区域:板块”。可选的区域和板块由服务器返回的页面给出（SetData）。
    /// </summary>
    public class HouseOfWymcArgs : HouseArgsBase
    {
        private List<string> _wymcList = new List<string>();
        private List<string> _commonList = new List<string>();

        public HouseOfWymcArgs()
        {
            HtmlControlType = HtmlControlTypeEnum.A;
        }

        public void SetData(List<string> wymcList, List<string> commonList)
        {
            _wymcList = wymcList;
            _commonList = commonList;
        }

        private string Wymc
        {
            get { return IndexValue.Split(':')[0]; }
        }

        public override string OutputHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<dl class=\"selitem selitem-area lh24 clearfix\"><dt>区域:</dt><dd>");
            sb.AppendFormat(" <a name=\"HouseOfWymcArgs\" class=\"{0}\" style=\"cursor:pointer\" pvalue=\"{1}\">不限</a>", IndexValue.Length == 0 ? "cur" : "", Format(string.Empty));
            foreach (string wymc in _wymcList)
            {
                sb.AppendFormat(" <a name=\"HouseOfWymcArgs\" class=\"{0}\" style=\"cursor:pointer\" pvalue=\"{1}\">{2}</a>", wymc == Wymc ? "cur" : "", Format(wymc), HttpUtility.HtmlEncode(wymc));
            }
            if (Wymc.Length > 0 && _commonList.Count > 0)
            {
                sb.Append("<div>");
                foreach (string common in _commonList)
                {
                    string value = Wymc + ":" + common;
                    sb.AppendFormat(" <a name=\"HouseOfCommonArgs\" class=\"{0}\" style=\"cursor:pointer\" pvalue=\"{1}\">{2}</a>", value == IndexValue ? "cur" : "", Format(value), HttpUtility.HtmlEncode(common));
                }
                sb.Append("</div>");
            }
            sb.Append("</dd></dl>");
            return sb.ToString();
        }

        public override string OutputSelectedHtml()
        {
            if (IndexValue.Length == 0)
            {
                return string.Empty;
            }
            return string.Format("<li>{0}<a name=\"A_SelectValue\" class=\"ui-search-filter-close\" style=\"cursor:pointer\" pvalue=\"{1}\"></a></li>", HttpUtility.HtmlEncode(IndexValue.Replace(":", " ")), Format(string.Empty));
        }

        private string Format(string value)
        {
            return SearchArgsUrlFormat.Replace("{" + ArgsName + "}", HttpUtility.UrlEncode(value));
        }
    }
}
