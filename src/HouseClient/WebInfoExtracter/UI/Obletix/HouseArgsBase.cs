using System.Collections.Generic;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    /// <summary>
    /// 个人房源筛选条件的一项。所有条件的值按顺序放在查询参数 args 里（逗号分隔，每个值做网址编码），
    /// SearchArgsUrlFormat 是其它条件取当前值、本条件的位置为 {ArgsName} 的查询参数。
    /// </summary>
    public abstract class HouseArgsBase
    {
        public HtmlControlTypeEnum HtmlControlType;

        public List<SpiderType> SupportedSpiderType = new List<SpiderType>();

        protected List<SelectItem> _selectItemList = new List<SelectItem>();

        protected int _index;

        /// <summary>当前值（未编码）</summary>
        public string IndexValue = string.Empty;

        /// <summary>条件名，也是 SearchArgsUrlFormat 中本条件的占位符名</summary>
        public string ArgsName;

        public string SearchArgsUrlFormat = string.Empty;

        protected HouseArgsBase()
        {
            ArgsName = GetType().Name;
        }

        /// <summary>当前选中项的序号</summary>
        public int Index
        {
            get { return _index; }
        }

        /// <summary>
        /// 从查询参数中取本条件的值：items 是 args 的各个值，index 是本条件的位置；没有时为空。
        /// </summary>
        public virtual void ExtractIndexValue(string source, string[] items, int index)
        {
            IndexValue = index < items.Length ? items[index] : string.Empty;
        }

        public abstract string OutputHtml();

        /// <summary>“已选条件”一栏中本条件的显示，没有时为空</summary>
        public virtual string OutputSelectedHtml()
        {
            return string.Empty;
        }

        public virtual string OutputSql()
        {
            return string.Empty;
        }
    }
}
