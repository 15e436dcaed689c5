// Stands for Openlab.Utils.Html.HtmlDocument, the outside library's parsed HTML page. This
// replacement hands the parsing to HtmlAgilityPack, which keeps the page's original markup.
using System.Linq;
using HtmlAgilityPack;

namespace Openlab.Utils.Html
{
    public class HtmlDocument
    {
        internal readonly HtmlAgilityPack.HtmlNode Root;

        private HtmlDocument(string html)
        {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html ?? string.Empty);
            Root = document.DocumentNode;
        }

        public static HtmlDocument Create(string html)
        {
            return new HtmlDocument(html);
        }

        /// <summary>The page's markup.</summary>
        public string HTML
        {
            get { return Root.OuterHtml; }
        }

        /// <summary>The page's text, entities decoded.</summary>
        public string Text
        {
            get { return HtmlEntity.DeEntitize(Root.InnerText); }
        }

        public TagCollection AllElements
        {
            get { return new TagCollection(Root.Descendants().Where(n => n.NodeType == HtmlNodeType.Element)); }
        }

        public HtmlElement HeadElement
        {
            get { return HtmlNode.WrapElement(Root.Descendants("head").FirstOrDefault()); }
        }

        /// <summary>The first element whose id is exactly that value, or null.</summary>
        public HtmlElement GetElementById(string id)
        {
            return HtmlNode.WrapElement(Root.Descendants().FirstOrDefault(n => n.NodeType == HtmlNodeType.Element && n.GetAttributeValue("id", null) == id));
        }

        public TagCollection GetElementsByTagName(string tagName)
        {
            return new TagCollection(Root.Descendants(tagName.ToLowerInvariant()));
        }
    }
}
