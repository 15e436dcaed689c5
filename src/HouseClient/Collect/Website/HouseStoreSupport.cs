using System.Windows.Forms;
using HouseClient.Collect.Import;

namespace HouseClient.Collect.Website
{
    /// <summary>
    /// Holds per-category "combine only" switches; they stay false, as the posters that set them
    /// are not in the first commit.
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
