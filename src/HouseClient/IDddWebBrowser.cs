using System;

namespace HouseClient
{
    /// <summary>
    /// 新窗口打开时调用；cancel 置 true 则不打开。
    /// </summary>
    public delegate void NewWindowHandler(string openUrl, string parentUrl, ref bool cancel);

    /// <summary>
    /// 程序内嵌的浏览器（WinForms WebBrowser 或 Chrome 内核），由 DddWebbrowserManager.Create 建立。
    /// </summary>
    public interface IDddWebBrowser : IDisposable
    {
        /// <summary>当前页面的 HTML</summary>
        string Html { get; }

        string Url { get; }

        BrowserType BrowserType { get; }

        /// <summary>内核控件，WinForms 内核时为 System.Windows.Forms.WebBrowser</summary>
        object Kernel { get; }

        /// <summary>浏览时带入的附加信息（如列表页上的房东电话）</summary>
        DddBrowserContext Context { get; }

        /// <summary>页面加载完成</summary>
        Action DocumentCompletedHandler { get; set; }

        /// <summary>页面 HTML 取到</summary>
        Action LoadHtmlCompletedHandler { get; set; }

        /// <summary>开始导航到某地址</summary>
        Action<string, IDddWebBrowser> NavigatingHandler { get; set; }

        NewWindowHandler NewWindowHander { get; set; }

        void Nav(string url);

        void Reload();

        void ExecuteScript(string script);
    }
}
