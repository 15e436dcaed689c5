// Stands for Openlab.Utils.Html.HtmlNode, a node of the outside library's HTML DOM (element or
// text). This replacement wraps a node of HtmlAgilityPack.
using System.Runtime.CompilerServices;

namespace Openlab.Utils.Html
{
    public class HtmlNode
    {
        private static readonly ConditionalWeakTable<HtmlAgilityPack.HtmlNode, HtmlNode> wrappers =
            new ConditionalWeakTable<HtmlAgilityPack.HtmlNode, HtmlNode>();

        internal readonly HtmlAgilityPack.HtmlNode Node;

        internal HtmlNode(HtmlAgilityPack.HtmlNode node)
        {
            Node = node;
        }

        /// <summary>The node's markup as it stands in the page (outer HTML).</summary>
        public string HTML
        {
            get { return Node.OuterHtml; }
        }

        /// <summary>The next sibling node, or null.</summary>
        public HtmlNode Next
        {
            get { return Wrap(Node.NextSibling); }
        }

        public bool IsText()
        {
            return Node.NodeType != HtmlAgilityPack.HtmlNodeType.Element;
        }

        /// <summary>One wrapper per node, so the same node always gives the same object.</summary>
        internal static HtmlNode Wrap(HtmlAgilityPack.HtmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            return wrappers.GetValue(node, n => n.NodeType == HtmlAgilityPack.HtmlNodeType.Element ? new HtmlElement(n) : new HtmlNode(n));
        }

        internal static HtmlElement WrapElement(HtmlAgilityPack.HtmlNode node)
        {
            return (HtmlElement)Wrap(node);
        }
    }
}
