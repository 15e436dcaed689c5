using System.Text;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    /// <summary>
    /// 房源类别：出租、出售、求租、求购。链接的 id 为 SpiderTypeArgs_序号，新数据提醒按它标红。
    /// </summary>
    public class HouseOfSpiderTypeArgs : HouseArgsBase
    {
        private static readonly SpiderType[] SpiderTypes = { SpiderType.出租房, SpiderType.二手房, SpiderType.求租房, SpiderType.求购房 };

        public HouseOfSpiderTypeArgs()
        {
            HtmlControlType = HtmlControlTypeEnum.A;
            _selectItemList.Add(new SelectItem() { Index = 0, Name = "出租" });
            _selectItemList.Add(new SelectItem() { Index = 1, Name = "出售" });
            _selectItemList.Add(new SelectItem() { Index = 2, Name = "求租" });
            _selectItemList.Add(new SelectItem() { Index = 3, Name = "求购" });
        }

        public SpiderType SpiderType
        {
            get { return SpiderTypes[_index]; }
        }

        public override void ExtractIndexValue(string source, string[] items, int index)
        {
            base.ExtractIndexValue(source, items, index);
            if (!int.TryParse(IndexValue, out _index) || _index < 0 || _index >= SpiderTypes.Length)
            {
                _index = 0;
            }
            IndexValue = _index.ToString();
        }

        public override string OutputHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<dl class=\"selitem lh24 clearfix\"><dt>类别:</dt><dd>");
            foreach (SelectItem item in _selectItemList)
            {
                sb.AppendFormat(" <a id=\"SpiderTypeArgs_{0}\" name=\"HouseOfSpiderTypeArgs\" class=\"{1}\" style=\"cursor:pointer\" pvalue=\"{2}\">{3}</a>", item.Index, item.Index == _index ? "cur" : "", SearchArgsUrlFormat.Replace("{" + ArgsName + "}", item.Index.ToString()), item.Name);
            }
            sb.Append("</dd></dl>");
            return sb.ToString();
        }
    }
}
