// Part of the Partner.Common stand-in: the one HTTP POST that JsonHttp, ProtobufHttpHelper and
// ProtoJsonHttpHelper share.
using System.IO;
using System.Net;

namespace Partner.Common
{
    internal static class HttpPost
    {
        /// <summary>
        /// Posts the body and returns the reply's bytes; an HTTP error status throws WebException.
        /// </summary>
        internal static byte[] Send(string url, byte[] body, string contentType, int timeoutSeconds)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            request.Timeout = timeoutSeconds * 1000;
            request.ReadWriteTimeout = timeoutSeconds * 1000;
            request.ContentLength = body.Length;
            using (Stream rs = request.GetRequestStream())
            {
                rs.Write(body, 0, body.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream s = response.GetResponseStream())
            using (MemoryStream ms = new MemoryStream())
            {
                s.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
