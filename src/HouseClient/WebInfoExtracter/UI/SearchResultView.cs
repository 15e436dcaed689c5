/*
 * Empty class with only a parameterless constructor, holding no state or behavior.
 */
using HouseClient.WebInfoExtracter;
using System.Windows.Forms;
using HouseClient.WebInfoExtracter.UI;

namespace HouseClient.WebInfoExtracter.UI
{
    class SearchResultView
    {
        public SearchResultView()
        {
        }
    }
}
