/*
 * Builds an HTML document from the page source and stores it on the collect context. It then reads
 * the h1 with class ui-title to choose a parser: shop, office, resale, or rental by default. Each
 * branch sets SubType or DataType first and then passes the same context and data to its template.
 * The templates read context.HtmlDocument, so the document must be built before any branch runs.
 */
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Website
{
    public class AnjukeBrowser_EditHouse
    {
        public static void GetData(CollectContext context, AnjukeBrowserContext browserContext, ref HouseData data)
        {
            context.HtmlDocument = Openlab.Utils.Html.HtmlDocument.Create(context.Html);

            Openlab.Utils.Html.HtmlElement titleElement = null;
            // Without that h1 no template runs and data keeps whatever the caller passed in.
            if (OpenlabHtmlHelper.TryGetHtmlElement(context.HtmlDocument, TryGetHEByTagEnum.TagNameAndClass, "h1", "ui-title", ref titleElement))
            {
                if (WebInfoExtracter.FFHelper.ContainsString(titleElement.HTML, "商铺"))
                {
                    data.SubType = HouseDataSubType.商铺;
                    Website.AnjukeBrowser_EditHouse_Template3.GetDetailResult(context, ref data);
                }
                else if (WebInfoExtracter.FFHelper.ContainsString(titleElement.HTML, "写字楼"))
                {
                    data.SubType = HouseDataSubType.写字楼;
                    Website.AnjukeBrowser_EditHouse_TemplateOffice.GetDetailResult(context, ref data);
                }
                else if (WebInfoExtracter.FFHelper.ContainsString(titleElement.HTML, "二手房"))
                {
                    data.DataType = HouseDataType.出售;
                    Website.AnjukeBrowser_EditHouse_Template1.GetDetailResult(context, ref data);
                }
                else
                {
                    data.DataType = HouseDataType.出租;
                    Website.AnjukeBrowser_EditHouse_Template2.GetDetailResult(context, ref data);
                }
            }
        }
    }
}
