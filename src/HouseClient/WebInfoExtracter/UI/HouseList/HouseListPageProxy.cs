/*
 * Declares an empty proxy class with only a parameterless constructor.
 */
using System.Web;

namespace HouseClient.WebInfoExtracter.UI.HouseList
{
    public class HouseListPageProxy
    {
        public HouseListPageProxy()
        {
        }
    }
}
