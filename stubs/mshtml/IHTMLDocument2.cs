// Stands for mshtml.IHTMLDocument2 of Internet Explorer's COM document model (Microsoft.mshtml),
// which Mono does not have: the document behind WebBrowser.Document.DomDocument. No document here
// implements it, so code that casts to it gets null.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        /// <summary>The window that shows the document (an IHTMLWindow2).</summary>
        object parentWindow { get; }
    }
}
