/*
 * Reads office listings: marks the HouseData as an office and sets its data type from the spider
 * type, then passes the page to the parser chosen by template number.
 */
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using System.Web;
using HouseClient.Collect.Website;


namespace HouseClient.Collect.Website
{
    /// <summary>
    /// 安居客办公楼抓取
    /// </summary>
    public class AnjukeBrowser_Offic
    {

        public static void GetData(CollectContext context, AnjukeBrowserContext browserContext, ref HouseData houseData)
        {
            #region 信息类型：基本信息
            // A Bar spider type gives the Bar data type, and every other spider type gives Normal.
            houseData.DataType = browserContext.SpiderType == SpiderType.Bar ? HouseDataType.Bar : HouseDataType.Normal;
            houseData.SubType = HouseDataSubType.Office;
            #endregion

            // Template numbers other than 1, 2 and 3 match no case, so only the type fields are
            // set.
            switch (browserContext.DataTemplateNO)
            {
                case 1:
                    AnjukeBrowser_Offic_T_1.GetDetailResult(context, ref houseData);
                    break;
                case 2:
                    AnjukeBrowser_Offic_T_2.GetDetailResult(context, ref houseData);
                    break;
                case 3:
                    AnjukeBrowser_Offic_T_3.GetDetailResult(context, ref houseData);
                    break;
           }
        }
    }
}
