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

            if (importBase.HousePost is JikejiaPost)
            {
                JikejiaPost post = (JikejiaPost)importBase.HousePost;
                support.SellIsCombineOnly = post.SellIsCombineOnly;
                support.RentIsCombineOnly = post.RentIsCombineOnly;
                support.ShopIsCombineOnly = post.ShopIsCombineOnly;
            }
            else if (importBase.HousePost is PostAnjuke)
            {
                PostAnjuke post = (PostAnjuke)importBase.HousePost;
                support.SellIsCombineOnly = post.SellIsCombineOnly;
                support.RentIsCombineOnly = post.RentIsCombineOnly;
                support.ShopIsCombineOnly = post.ShopIsCombineOnly;
            }

            return support;
        }

        public bool SellIsCombineOnly = false;
        public bool RentIsCombineOnly = false;
        public bool ShopIsCombineOnly = false;
    }
}
