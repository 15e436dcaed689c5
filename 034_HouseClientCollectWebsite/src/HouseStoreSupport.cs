using System.Windows.Forms;
using HouseClient.Collect.Import;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Holds per-category "combine only" switches copied from the active poster; they stay false
    /// for any other poster type.
    /// </summary>
    public class HouseStoreSupport
    {
       

        public static HouseStoreSupport Create(WebInfoImportBase importBase)
        {
            HouseStoreSupport support = new HouseStoreSupport();

            return support;
        }

        public bool SellIsCombineOnly = false;
        public bool RentIsCombineOnly = false;
        public bool ShopIsCombineOnly = false;
    }
}
