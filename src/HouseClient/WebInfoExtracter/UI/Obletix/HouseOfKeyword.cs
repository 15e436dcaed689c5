/*
 * A free-text keyword search argument. It takes its value from the last parsed item and renders a
 * search box plus a removable chip for the current keyword. When a keyword is set, it adds a
 * substring match on Address to the SQL filter. It supports the four spider types added in the
 * constructor.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    public class HouseOfKeyword : HouseArgsBase
    {
        public HouseOfKeyword()
        {

            HtmlControlType = HtmlControlTypeEnum.Null;

            SupportedSpiderType.Add(SpiderType.Anjuke);
            SupportedSpiderType.Add(SpiderType.Fang);
            SupportedSpiderType.Add(SpiderType.Soufang);
            SupportedSpiderType.Add(SpiderType.Focus);
        }

        /// <summary>
        /// Only the last element of items is used. source and index are ignored, and an empty array
        /// clears the value.
        /// </summary>
        public override void ExtractIndexValue(string source, string[] items, int index)
        {
            if (items.Length > 0)
            {
                IndexValue = items[items.Length-1];
            }
            else
            {
                IndexValue = string.Empty;
                
            }
        }

        public override string OutputHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<dl class=\"selitem selitem-area lh24 clearfix\">");
            sb.Append("    <dt>搜索:</dt>");
            sb.Append("    <dd>");
            // Attribute-encoded, so a keyword containing a quote cannot end the value attribute
            // early.
            sb.Append("        <input type=\"text\" id=\"txt_keyword\" class=\"l-search-input fl placeholder js-input\" placeholder=\"输入关键字试试\" value=\"" + HttpUtility.HtmlAttributeEncode(IndexValue) + "\" autocomplete=\"off\" />");
            // The URL template's own placeholder is renamed to {keyword}. For example, with
            // ArgsName "kw", "/list/{kw}" becomes "/list/{keyword}" in the searchargsurlformat
            // attribute.
            sb.Append("        <a id=\"a_search\" class=\"btn-s\" style=\"background: #fd8000;color: #fff; float: left; height: 18px; width: 35px; padding-top: 6px; padding-left: 12px;\" style=\"cursor:pointer\" searchargsurlformat=\"" + SearchArgsUrlFormat.Replace("{" + ArgsName + "}", "{keyword}") + "\" >搜索</a>");
            sb.Append("    </dd>");
            sb.Append("</dl>");

            return sb.ToString();
        }

        public override string OutputSelectedHtml()
        {
            string ret = string.Empty;

            
            if (!string.IsNullOrEmpty(IndexValue))
            {
                // pvalue is the search URL with this argument's placeholder replaced by nothing,
                // which removes the keyword. The display text is HTML-encoded.
                return string.Format("<li>{0}<a name=\"A_SelectValue\" class=\"ui-search-filter-close\" style=\"cursor:pointer\" pvalue=\"{1}\"></a></li>", HttpUtility.HtmlEncode(IndexValue),
               
                    SearchArgsUrlFormat.Replace("{" + ArgsName + "}", ""));

            }
            else return ret;

             
           
        }

        /// <summary>
        /// Yields the empty string when no keyword is set, never null.
        /// </summary>
        public void OutputValue(out string value)
        {

            value = string.Empty;
            if (!string.IsNullOrEmpty(IndexValue))
            {
                value = IndexValue;
            }

             
        }


        public override string OutputSql()
        {

            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(IndexValue))
            {
                // Single quotes are doubled so the value stays inside the literal. For example,
                // O'Neil becomes '%O''Neil%'.
                sb.Append(" and ([Address] like '%" + IndexValue.Replace("'", "''") + "%')");
            }
            return sb.ToString();

             
        }
    }
}
