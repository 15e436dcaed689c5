using System;

namespace WeChatImageHelper
{
    /// <summary>
    /// Req for polled handlers: a failed request reads as the text "GetException" instead of
    /// throwing, and the caller decides what that means.
    /// </summary>
    public class Ashx : Req
    {
        public override string DownloadString(string url, string referer)
        {
            try
            {
                return base.DownloadString(url, referer);
            }
            catch (Exception)
            {
                return "GetException";
            }
        }
    }
}
