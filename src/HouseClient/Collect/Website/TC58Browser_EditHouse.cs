/*
 * Reads a listing's edit page from browser HTML and sends it to one of three template parsers
 * according to the words in its h1 title. The page HTML is first parsed into an HtmlDocument and
 * stored on the context. The title sets the listing's data type, and for shops and offices its
 * sub-type as well. Then the context and the same data object are passed to the chosen template,
 * which fills in the remaining fields. A page without this title is left unparsed.
 */
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class TC58Browser_EditHouse
    {
        /// <summary>
        /// 通过浏览器的HTML抓取数据
        /// </summary>
        /// <param name="context"></param>
        /// <param name="data"></param>
        public static void GetData(CollectContext context, ref HouseData data)
        {
            // The parsed tree is stored on the context so the template parsers called below can
            // reach it without parsing context.Html again.
            context.HtmlDocument = HtmlDocument.Create(context.Html);
            HtmlElement titleEle = null;//标题节点
            // With no h1 of class ui-title, no branch runs and data keeps whatever it held when
            // passed in.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.ByClassName, "h1", "ui-title", ref titleEle))
            {
                //商铺
                if (FFHelper.ContainsString(titleEle.HTML, "商铺"))
                {
                    // The keywords are checked in order: shop, then office, then 二手房. A title
                    // containing both 商铺 and 二手房 is therefore handled as a shop. Shops and offices
                    // are both typed ERShou and share Template3.
                    data.SubType = HouseDataSubType.Shop;
                    data.DataType = HouseDataType.ERShou;
                    TC58Browser_EditHouse_Template3.GetDetailResult(context, ref data);
                }
                //写字楼
                else if (FFHelper.ContainsString(titleEle.HTML, "写字楼"))
                {
                    data.SubType = HouseDataSubType.Office;
                    data.DataType = HouseDataType.ERShou;
                    TC58Browser_EditHouse_Template3.GetDetailResult(context, ref data);
                }
                //二手房
                else if (FFHelper.ContainsString(titleEle.HTML, "二手房"))
                {
                    data.DataType = HouseDataType.ERShou;
                    TC58Browser_EditHouse_Template1.GetDetailResult(context, ref data);
                }
                else
                {
                    // Any title that matches none of the keywords is treated as a rental and
                    // parsed by Template2.
                    data.DataType = HouseDataType.ZuFang;
                    TC58Browser_EditHouse_Template2.GetDetailResult(context, ref data);
                }
            }
        }
    }
}
