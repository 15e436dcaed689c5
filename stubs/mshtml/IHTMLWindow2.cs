// Stands for mshtml.IHTMLWindow2 of Internet Explorer's COM document model: a browser window that
// runs script text.
namespace mshtml
{
    public interface IHTMLWindow2
    {
        /// <summary>Runs the script code in the window; language is e.g. "JavaScript".</summary>
        object execScript(string code, string language);
    }
}
