using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace HouseClient
{
    /// <summary>
    /// 直接请求得到空回复时再试一次：打开 TLS 1.0～1.2，用同一 HousePostData（同样的 Cookie）
    /// 按 charset 解码重发；仍然失败时返回空串。
    /// </summary>
    public static class HttpsProxyHelper
    {
        private static void EnableTls()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            ServicePointManager.Expect100Continue = false;
        }

        private static string Charset(HousePostData postData, string charset, System.Func<string> request)
        {
            EnableTls();
            Encoding old = postData.HtmEncoding;
            try
            {
                postData.HtmEncoding = Encoding.GetEncoding(string.IsNullOrEmpty(charset) ? "utf-8" : charset);
                return request() ?? string.Empty;
            }
            finally
            {
                postData.HtmEncoding = old;
            }
        }

        public static string GetHttpResult(HousePostData postData, string url, string charset)
        {
            return GetHttpResult(postData, url, charset, null, null);
        }

        public static string GetHttpResult(HousePostData postData, string url, string charset, Dictionary<string, string> header)
        {
            return GetHttpResult(postData, url, charset, header, null);
        }

        public static string GetHttpResult(HousePostData postData, string url, string charset, Dictionary<string, string> header, string referer)
        {
            return Charset(postData, charset, delegate
            {
                string body = null;
                string msg = null;
                postData.DownloadString(url, referer, header, ref body, ref msg);
                return body;
            });
        }

        /// <summary>
        /// 以 method（GET 或 POST，POST 时提交 page）请求 url，返回原始内容和响应的编码；失败时内容为空。
        /// </summary>
        public static HttpResStruct GetHttpResult(HousePostData postData, string url, string method, HousePostWebPage page, string charset, Dictionary<string, string> header)
        {
            EnableTls();
            byte[] data = null;
            string respCharset = null;
            postData.UploadData(new System.Uri(url), null, page, header, method == "POST" ? HttpMethod.Post : HttpMethod.Get, ref data, ref respCharset);
            HttpResStruct result = new HttpResStruct();
            result.Buffer = data ?? new byte[0];
            result.RespEncoding = Encoding.GetEncoding(string.IsNullOrEmpty(respCharset) ? (string.IsNullOrEmpty(charset) ? "utf-8" : charset) : respCharset);
            return result;
        }

        public static string PostHttpResult(HousePostData postData, string url, string charset, HousePostWebPage page, Dictionary<string, string> header)
        {
            return Charset(postData, charset, delegate
            {
                string body = null;
                postData.PostForm(url, null, page, header, ref body);
                return body;
            });
        }

        /// <summary>
        /// 上传本地文件 fileName（文件字段 fileField），form 为同时提交的其它字段。
        /// </summary>
        public static string UploadImage(HousePostData postData, string url, string charset, string fileName, string fileField, string contentType, Dictionary<string, string> header, Dictionary<string, string> form)
        {
            return Charset(postData, charset, delegate
            {
                HousePostWebPage page = new HousePostWebPage();
                if (form != null)
                {
                    foreach (KeyValuePair<string, string> item in form)
                    {
                        page.AddField(new TextField(item.Key, item.Value));
                    }
                }
                HouseImage image = new HouseImage();
                image.LocalImage = fileName;
                page.AddField(new FileTextField(null, image, fileField, contentType));
                string body = null;
                postData.UploadData(url, null, page, header, ref body);
                return body;
            });
        }
    }
}
