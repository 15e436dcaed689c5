using System.Text;

namespace HouseClient
{
    /// <summary>
    /// 带来源页（Referer）下载的 HTTPS 客户端，其余同 HttpClient。
    /// </summary>
    public class BouncyHttpsClient : HttpClient
    {
        public BouncyHttpsClient(Encoding encoding)
            : base(null, encoding)
        {
        }

        public byte[] DownloadData(string url, string referer)
        {
            return Send("GET", url, referer, null, null, null);
        }
    }
}
