// Stands for Openlab.Utils.Html.HtmlElement, an element of the outside library's HTML DOM. This
// replacement wraps an element node of HtmlAgilityPack.
using System.Linq;
using HtmlAgilityPack;

namespace Openlab.Utils.Html
{
    public class HtmlElement : HtmlNode
    {
        internal HtmlElement(HtmlAgilityPack.HtmlNode node)
            : base(node)
        {
        }

        /// <summary>The tag name, in lower case.</summary>
        public string Name
        {
            get { return Node.Name; }
        }

        public string Id
        {
            get { return GetAttributeString("id", ""); }
        }

        /// <summary>The class attribute as written.</summary>
        public string CssClass
        {
            get { return GetAttributeString("class", ""); }
        }

        /// <summary>The text of the element and all its descendants, entities decoded.</summary>
        public string Text
        {
            get { return HtmlEntity.DeEntitize(Node.InnerText); }
        }

        /// <summary>The text of the element's own text children only.</summary>
        public string NodeText
        {
            get
            {
                return HtmlEntity.DeEntitize(string.Concat(Node.ChildNodes
                    .Where(n => n.NodeType == HtmlNodeType.Text)
                    .Select(n => n.InnerText)));
            }
        }

        public string InnerHtml
        {
            get { return Node.InnerHtml; }
        }

        public string InnerHTML
        {
            get { return Node.InnerHtml; }
        }

        /// <summary>The element's outer markup (the same as HTML).</summary>
        public string XHTML
        {
            get { return Node.OuterHtml; }
        }

        /// <summary>The first child node (element or text), or null.</summary>
        public HtmlNode FirstChild
        {
            get { return Wrap(Node.FirstChild); }
        }

        public string GetAttributeString(string name)
        {
            return GetAttributeString(name, "");
        }

        /// <summary>The attribute's value, entities decoded, or defaultValue when it is absent.</summary>
        public string GetAttributeString(string name, string defaultValue)
        {
            HtmlAttribute attribute = Node.Attributes[name];
            return attribute == null ? defaultValue : attribute.DeEntitizeValue;
        }

        public void SetAttribute(string name, string value)
        {
            Node.SetAttributeValue(name, value);
        }

        /// <summary>The descendants with that tag name, in page order.</summary>
        public TagCollection GetElementsByTagName(string tagName)
        {
            return new TagCollection(Node.Descendants(tagName.ToLowerInvariant()));
        }
    }
}
