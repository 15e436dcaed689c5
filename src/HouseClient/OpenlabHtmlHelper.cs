// The program's own helper (namespace HouseClient, written from its callers) for finding elements
// in an Openlab.Utils.Html page: the first element in page order, below the document or element
// given, whose tag and value match by one of the ways of TryGetHEByTagEnum. Static and extension
// forms. It uses only Openlab's public members.
using Openlab.Utils.Html;

namespace HouseClient
{
    public static class OpenlabHtmlHelper
    {
        public static bool TryGetHtmlElement(this HtmlDocument doc, TryGetHEByTagEnum by, string tagName, string value, ref HtmlElement he)
        {
            return doc != null && TryFind(doc.GetElementsByTagName(tagName), by, value, ref he);
        }

        public static bool TryGetHtmlElement(this HtmlElement parent, TryGetHEByTagEnum by, string tagName, string value, ref HtmlElement he)
        {
            return parent != null && TryFind(parent.GetElementsByTagName(tagName), by, value, ref he);
        }

        /// <summary>The first element of the tag that the enum names (div, ul, a) whose class is cssClass.</summary>
        public static bool TryGetHtmlElement(this HtmlDocument doc, TryGetHEByTagEnum tag, string cssClass, ref HtmlElement he)
        {
            return doc != null && TryFind(doc.GetElementsByTagName(tag.ToString()), TryGetHEByTagEnum.Class, cssClass, ref he);
        }

        public static bool TryGetHtmlElement(this HtmlElement parent, TryGetHEByTagEnum tag, string cssClass, ref HtmlElement he)
        {
            return parent != null && TryFind(parent.GetElementsByTagName(tag.ToString()), TryGetHEByTagEnum.Class, cssClass, ref he);
        }

        /// <summary>The first element with that tag.</summary>
        public static bool TryGetTopHtmlElement(this HtmlDocument doc, string tagName, ref HtmlElement he)
        {
            return doc != null && TryFirst(doc.GetElementsByTagName(tagName), ref he);
        }

        public static bool TryGetTopHtmlElement(this HtmlElement parent, string tagName, ref HtmlElement he)
        {
            return parent != null && TryFirst(parent.GetElementsByTagName(tagName), ref he);
        }

        private static bool TryFirst(TagCollection elements, ref HtmlElement he)
        {
            if (elements.Count == 0)
            {
                return false;
            }
            he = elements[0];
            return true;
        }

        /// <summary>Sets he to the first match and returns true; leaves he as it was when none matches.</summary>
        private static bool TryFind(TagCollection elements, TryGetHEByTagEnum by, string value, ref HtmlElement he)
        {
            if (value == null)
            {
                return false;
            }
            foreach (HtmlElement element in elements)
            {
                if (Matches(element, by, value))
                {
                    he = element;
                    return true;
                }
            }
            return false;
        }

        private static bool Matches(HtmlElement element, TryGetHEByTagEnum by, string value)
        {
            string cssClass = element.GetAttributeString("class", null);
            string id = element.GetAttributeString("id", null);
            switch (by)
            {
                case TryGetHEByTagEnum.Class:
                    return cssClass == value;
                case TryGetHEByTagEnum.ContainsClassName:
                    return cssClass != null && cssClass.Contains(value);
                case TryGetHEByTagEnum.Id:
                    return id == value;
                case TryGetHEByTagEnum.IdContains:
                    return id != null && id.Contains(value);
                case TryGetHEByTagEnum.ByIdStarts:
                    return id != null && id.StartsWith(value, System.StringComparison.Ordinal);
                case TryGetHEByTagEnum.NameEquals:
                    return element.GetAttributeString("name", null) == value;
                case TryGetHEByTagEnum.AttributeEquals:
                    return StartTag(element).Contains("\"" + value + "\"") || StartTag(element).Contains("'" + value + "'");
                case TryGetHEByTagEnum.ClassOrId:
                    return cssClass == value || id == value;
                case TryGetHEByTagEnum.Text:
                    return element.Text.Contains(value);
                case TryGetHEByTagEnum.InnerHTML:
                    return element.InnerHtml.Contains(value);
                case TryGetHEByTagEnum.AttributeOrText:
                    return StartTag(element).Contains(value) || element.Text.Contains(value);
                default:
                    return StartTag(element).Contains(value);
            }
        }

        /// <summary>The element's start tag as written in the page.</summary>
        private static string StartTag(HtmlElement element)
        {
            string html = element.HTML;
            int end = html.IndexOf('>');
            return end < 0 ? html : html.Substring(0, end + 1);
        }
    }
}
