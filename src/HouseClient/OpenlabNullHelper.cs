// The program's own helper (namespace HouseClient, written from its callers) that tells whether
// an Openlab.Utils.Html element was found.
using Openlab.Utils.Html;

namespace HouseClient
{
    public static class OpenlabNullHelper
    {
        public static bool IsNull(HtmlElement element)
        {
            return element == null;
        }
    }
}
