/*
 * Adds fixed listing-manager start pages to the inherited JikejiaImport paging. One method pages
 * home rentals and then home sales, and the other pages office rentals. Each call goes through the
 * inherited NextPage with a sub-type and a deal type.
 */
using System.Linq;
using Openlab.Utils.Html;
using HouseClient.WebInfoExtracter;
using HouseClient.WebInfoExtracter.Website;

namespace HouseClient.WebInfoImport.Website
{
    public class AnjukeVipJkkejiaImport : JikejiaImport
    {
        public string _rentRootUrl = "http://vip.anjuke.com/combo/broker/manage/hz/";
        public string _sellRootUrl = "http://vip.anjuke.com/combo/broker/manage/ajk/?from=V2";
        public string _OfficShop_RootUrl = "http://vip.anjuke.com/combo/broker/manage/jp/";
        public AnjukeVipJkkejiaImport(HouseClient.Collect.Import.WebInfoImportBase webInfoImport)
            : base(webInfoImport)
        {            
        }
        /// <summary>
        /// 下一页
        /// </summary>
        public virtual void NextPageHouse()
        {
            // The calls run in sequence, so sale paging starts only after rent paging returns.
            NextPage(_rentRootUrl, HouseDataSubType.Home, HouseDataType.Rent);
            NextPage(_sellRootUrl, HouseDataSubType.Home, HouseDataType.Sell);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        public virtual void NextPageOfficShop()
        {
            // Office listings are paged with the OfficeBuilding sub-type and the Rent deal type
            // only.
            NextPage(_OfficShop_RootUrl, HouseDataSubType.OfficeBuilding, HouseDataType.Rent);
        }
    }
} 
