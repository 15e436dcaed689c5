namespace HouseClient
{
    /// <summary>
    /// 内嵌浏览器的内核：WinForms WebBrowser（IE）或 Chrome。同义名共用一个值。
    /// </summary>
    public enum BrowserType
    {
        /// <summary>WinForms WebBrowser（IE 内核）</summary>
        IE = 0,
        /// <summary>Chrome 内核</summary>
        Chrome33359 = 1,
        /// <summary>由浏览器管理按设置选择内核</summary>
        Access = 2,

        WebBrowser = IE,
        Winform = IE,
        Win = Chrome33359,
    }
}
