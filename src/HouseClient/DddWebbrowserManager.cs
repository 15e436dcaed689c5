using System.IO;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 内嵌浏览器管理(代替：浏览器内核无法获得)。没有内核就没有浏览器子进程，
    /// 每次启动都是主程序，退出时也没有内核要关闭。浏览器由替身控件 WinWebbrowser 充当。
    /// </summary>
    public static class DddWebbrowserManager
    {
        /// <summary>
        /// 返回false表示本进程是浏览器子进程，处理完即退出
        /// </summary>
        public static bool ProcesContinue(string[] args)
        {
            return true;
        }

        public static void Shutdown()
        {
        }

        /// <summary>
        /// 本机可用的Chrome内核：替身浏览器不是Chrome，按Windows自带浏览器处理。
        /// </summary>
        public static ChromeVersionEnum ChromeVersion
        {
            get { return ChromeVersionEnum.Win; }
        }

        /// <summary>
        /// 程序目录中是否有浏览器内核的文件（替身内核编在本程序中）。
        /// </summary>
        public static bool ContainsChromeFiles
        {
            get { return File.Exists(typeof(WinWebbrowser).Assembly.Location); }
        }

        /// <summary>
        /// 在 host 中建立浏览器并打开 url（url 为空时不打开）；Access 表示按设置选择内核。
        /// </summary>
        public static IDddWebBrowser Create(Control host, BrowserType browserType, string url)
        {
            WinWebbrowser browser = new WinWebbrowser(host, browserType);
            if (!string.IsNullOrEmpty(url))
            {
                browser.Nav(url);
            }
            return browser;
        }

        public static IDddWebBrowser Create(Control host, string url)
        {
            return Create(host, BrowserType.Access, url);
        }

        /// <summary>
        /// 窗口标题上显示的内核标记。
        /// </summary>
        public static string GetBrowserVersionMark(BrowserType browserType)
        {
            return browserType.ToString();
        }
    }
}
