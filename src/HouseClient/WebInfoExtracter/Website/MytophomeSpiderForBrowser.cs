/*
 * Collects a listing through a browser wrapper decoded as gb2312, delegating all parsing to
 * MytophomeBrowser_House with this object as the HouseData.
 */
using HouseClient.WebInfoExtracter;
using HouseClient;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using Openlab.Utils.Html;
using System.Drawing.Drawing2D;

namespace HouseClient.WebInfoExtracter.Website
{
    public class MytophomeSpiderForBrowser : HouseData
    {
        public override void GetSellData(WebBrowser browser)
        {
            GetData(browser);
        }

        public override void GetRentData(WebBrowser browser)
        {
            GetData(browser);
        }

        public void GetData(WebBrowser browser)
        {
            CollectContext dddWB = new CollectContext(browser, Encoding.GetEncoding("gb2312"));

            GetHouseData(dddWB, this);
        }


        public override  void GetData(IDddWebBrowser browser)
        {
            CollectContext dddWB = new CollectContext(browser, Encoding.GetEncoding("gb2312"));

            GetHouseData(dddWB, this);
        }

        /// <summary>
        /// Passes a null MytophomeContext, fills housedata in place and returns that same object.
        /// </summary>
        public static HouseData GetHouseData(CollectContext context, HouseData housedata)
        {

            HouseClient.MytophomeContext browserContext = null;
            MytophomeBrowser_House.GetData(context, browserContext, ref housedata);

            return housedata;
        }




    }




  
}
