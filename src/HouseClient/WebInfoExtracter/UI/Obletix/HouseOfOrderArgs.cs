/*
 * A sort-order argument with two fixed choices rendered as clickable links. The choice is parsed
 * from the base extraction and clamped to the list. It contributes no selected-chip HTML and no
 * SQL.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    public class HouseOfOrderArgs : HouseArgsBase
    {
        public HouseOfOrderArgs()
        {
            HtmlControlType = HtmlControlTypeEnum.A;

            SupportedSpiderType.Add(SpiderType.Anjuke);
            SupportedSpiderType.Add(SpiderType.Fang);

            // Index values equal list positions, which the range check in ExtractIndexValue relies
            // on.
            _selectItemList.Add(new SelectItem() { Index = 0, Name = "新发布时间" });
            _selectItemList.Add(new SelectItem() { Index = 1, Name = "刷新时间" });

        }


        public override void ExtractIndexValue(string source, string[] items, int index)
        {
            base.ExtractIndexValue(source, items, index);
            // A failed parse leaves _index at 0.
            int.TryParse(IndexValue, out _index);
            // Any value outside 1..Count-1 falls back to 0, and IndexValue is rewritten through
            // Index. For example, "1" is kept, while "5" or "abc" become 0.
            if (_index < 1 || _index >= _selectItemList.Count)
            {
                _index  = 0;
                IndexValue = Index.ToString();
            }
        }

        public override string OutputHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<dl class=\"selitem selitem-area lh24 clearfix\">");
            sb.Append("    <dt>排序:</dt>");
            sb.Append("    <dd class=\"dd-sale-price\">");

            foreach (SelectItem item in _selectItemList)
            {
                // The current choice gets class "cur" and an orange background. Each link's pvalue
                // is the URL template with this argument's placeholder replaced by that choice's
                // index.
                sb.AppendFormat(" <a name=\"HouseOfOrderArgs\" title=\"{0}\" class=\"{1}\" style=\"cursor:pointer;{2}\" pvalue=\"{3}\">{4}</a>", item.Name, item.Index == _index ? "cur" : "", item.Index == _index ? "background: #fd8000;" : "",  SearchArgsUrlFormat.Replace("{" + ArgsName + "}", item.Index.ToString()),  item.Name);
               
            }
            sb.Append("    </dd>");
            sb.Append("</dl>");

            return sb.ToString();
        }

        public override string OutputSelectedHtml()
        {
            return string.Empty;
        }


        public override string OutputSql()
        {
            return string.Empty;
        }

        

    }
}
