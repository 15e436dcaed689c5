using System.Collections.Generic;
using System.Text;
using System.Web;
using Partner.Obletix.Entity;

namespace HouseClient.WebInfoExtracter.UI.Obletix
{
    /// <summary>
    /// 数据年份（下拉框 HouseOfDataYearArgs）。可选的年份由服务器返回的页面给出；
    /// 各选项的 value 是选中该年份后的查询参数。只有VIP用户能选（见列表窗口）。
    /// </summary>
    public class HouseOfDataYearArgs : HouseArgsBase
    {
        private List<OtherArgsItem> _itemList = new List<OtherArgsItem>();

        public HouseOfDataYearArgs()
        {
            HtmlControlType = HtmlControlTypeEnum.Select;
        }

        public void SetData(List<OtherArgsItem> itemList)
        {
            _itemList = itemList;
        }

        /// <summary>选中的年份，没有选时为 0</summary>
        public int Year
        {
            get
            {
                int year = 0;
                int.TryParse(IndexValue, out year);
                return year;
            }
        }

        public override string OutputHtml()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<dl class=\"selitem lh24 clearfix\"><dt>年份:</dt><dd><select id=\"HouseOfDataYearArgs\" name=\"HouseOfDataYearArgs\">");
            foreach (OtherArgsItem item in _itemList)
            {
                sb.AppendFormat("<option value=\"{0}\"{1}>{2}</option>", SearchArgsUrlFormat.Replace("{" + ArgsName + "}", HttpUtility.UrlEncode(item.Value)), item.Value == IndexValue ? " selected=\"selected\"" : "", HttpUtility.HtmlEncode(item.Text));
            }
            sb.Append("</select></dd></dl>");
            return sb.ToString();
        }
    }
}
