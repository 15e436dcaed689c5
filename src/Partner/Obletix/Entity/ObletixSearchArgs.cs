using System.Collections.Generic;
using System.Text;
using System.Web;
using HouseClient.WebInfoExtracter.UI.Obletix;
using HouseCommon;
using Partner.Obletix.Task.Common;

namespace Partner.Obletix.Entity
{
    /// <summary>
    /// 个人房源列表的筛选条件：类别、区域、年份、排序、关键字和分页。
    /// 条件的值按这个顺序放在查询参数 args 中（逗号分隔，每个值做网址编码），随请求发给服务器。
    /// </summary>
    public class ObletixSearchArgs
    {
        public HouseOfSpiderTypeArgs SpiderTypeArgs = new HouseOfSpiderTypeArgs();

        public HouseOfWymcArgs HouseOfWymcArgs = new HouseOfWymcArgs();

        public HouseOfDataYearArgs HouseOfDataYearArgs = new HouseOfDataYearArgs();

        public PagerArgs PagerArgs = new PagerArgs();

        private List<HouseArgsBase> _argsList;

        /// <summary>
        /// 用户所在城市的条件；区域先取城市下的区域，服务器返回后以服务器的为准。
        /// </summary>
        public static ObletixSearchArgs Create(CityItem cityItem, PerRegion region)
        {
            ObletixSearchArgs args = new ObletixSearchArgs();
            args._argsList = new List<HouseArgsBase>() { args.SpiderTypeArgs, args.HouseOfWymcArgs, args.HouseOfDataYearArgs, new HouseOfOrderArgs(), new HouseOfKeyword() };
            List<string> wymcList = new List<string>();
            if (cityItem != null && cityItem.ChildList != null)
            {
                foreach (CityItem item in cityItem.ChildList)
                {
                    wymcList.Add(item.Text);
                }
            }
            args.HouseOfWymcArgs.SetData(wymcList, new List<string>());
            args.ReSet(string.Empty);
            return args;
        }

        /// <summary>
        /// 按查询参数（如 "args=1,%e9%b9%bf%e5%9f%8e,,0,"）设各条件的值，并重建各条件的 SearchArgsUrlFormat。
        /// </summary>
        public void ReSet(string pvalue)
        {
            string args = string.Empty;
            foreach (string pair in (pvalue ?? string.Empty).Split('&'))
            {
                if (pair.StartsWith("args="))
                {
                    args = pair.Substring(5);
                }
            }
            string[] items = args.Length == 0 ? new string[0] : args.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = HttpUtility.UrlDecode(items[i]);
            }
            for (int i = 0; i < _argsList.Count; i++)
            {
                _argsList[i].ExtractIndexValue(pvalue, items, i);
            }
            for (int i = 0; i < _argsList.Count; i++)
            {
                string[] values = new string[_argsList.Count];
                for (int j = 0; j < values.Length; j++)
                {
                    values[j] = j == i ? "{" + _argsList[j].ArgsName + "}" : HttpUtility.UrlEncode(_argsList[j].IndexValue);
                }
                _argsList[i].SearchArgsUrlFormat = "args=" + string.Join(",", values);
            }
        }

        /// <summary>
        /// 筛选栏：各条件，以及已选条件和“导出当前页”。
        /// </summary>
        public string OutputHtml()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder selected = new StringBuilder();
            foreach (HouseArgsBase item in _argsList)
            {
                sb.Append(item.OutputHtml());
                selected.Append(item.OutputSelectedHtml());
            }
            sb.AppendFormat("<dl class=\"selitem lh24 clearfix\"><dt>已选:</dt><dd><ul class=\"clearfix\">{0}</ul><a id=\"a_ExportCurrPageObletixData\" style=\"cursor:pointer\">导出当前页</a></dd></dl>", selected);
            return sb.ToString();
        }
    }
}
