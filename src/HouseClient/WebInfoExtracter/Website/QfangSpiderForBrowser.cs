using System.Text;

namespace HouseClient.WebInfoExtracter.Website
{
    /// <summary>
    /// Q房网房源页的采集类：按页面的版式选模板（"header-field-list" 为模板 1，"basic-info clearfix" 为模板 2，
    /// 其余为模板 3），出租出售由模板按网址判断。
    /// </summary>
    public class QfangSpiderForBrowser : HouseData
    {
        public override void GetData(IDddWebBrowser browser)
        {
            GetData(new CollectContext(browser, Encoding.UTF8), this);
        }

        public static void GetData(CollectContext context, HouseData data)
        {
            if (FFHelper.ContainsString(context.Html, "\"header-field-list\""))
            {
                Qfang_House_Template1.GetDetailResult(context, ref data);
            }
            else if (FFHelper.ContainsString(context.Html, "\"basic-info clearfix"))
            {
                Qfang_House_Template2.GetDetailResult(context, ref data);
            }
            else
            {
                Qfang_House_Template3.GetDetailResult(context, ref data);
            }
        }
    }
}
