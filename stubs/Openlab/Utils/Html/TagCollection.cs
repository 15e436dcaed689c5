// Stands for Openlab.Utils.Html.TagCollection, the list of elements that the outside library's
// GetElementsByTagName returns.
using System.Collections.Generic;

namespace Openlab.Utils.Html
{
    public class TagCollection : List<HtmlElement>
    {
        internal TagCollection(IEnumerable<HtmlAgilityPack.HtmlNode> nodes)
        {
            foreach (HtmlAgilityPack.HtmlNode node in nodes)
            {
                Add(HtmlNode.WrapElement(node));
            }
        }
    }
}
