using System.IO;
using System.Net;

namespace HouseClient.UpdaterV2.AutoDownload
{
    /// <summary>
    /// 一次下载的响应流；目标文件已有部分内容时从其末尾续传
    /// </summary>
    public class DownloadData
    {
        private WebResponse _response;
        private Stream _stream;
        private long _size;
        private long _start;

        /// <summary>
        /// 打开url的下载流，连不上服务器时返回null，服务器返回错误时抛出WebException
        /// </summary>
        public static DownloadData Create(string url, string destFullName, IWebProxy proxy)
        {
            DownloadData data = new DownloadData();
            string fileName = destFullName.Replace("file:///", "").Replace("file://", "");
            data._start = File.Exists(fileName) ? new FileInfo(fileName).Length : 0;
            WebRequest request = WebRequest.Create(url);
            if (proxy != null)
            {
                request.Proxy = proxy;
            }
            HttpWebRequest httpRequest = request as HttpWebRequest;
            if (httpRequest != null && data._start > 0)
            {
                httpRequest.AddRange(data._start);
            }
            try
            {
                data._response = request.GetResponse();
            }
            catch (WebException ex)
            {
                UpgradeLog.Error("DownloadData.Create " + url, ex);
                if (ex.Response == null)
                {
                    return null;
                }
                throw;
            }
            HttpWebResponse httpResponse = data._response as HttpWebResponse;
            if (data._start > 0 && (httpResponse == null || httpResponse.StatusCode != HttpStatusCode.PartialContent))
            {
                // 不能续传，重新下载
                File.Delete(fileName);
                data._start = 0;
            }
            data._size = data._response.ContentLength < 0 ? -1 : data._response.ContentLength + data._start;
            data._stream = data._response.GetResponseStream();
            return data;
        }

        /// <summary>
        /// 已有的字节数(续传起点)
        /// </summary>
        public long StartPoint
        {
            get { return _start; }
        }

        public Stream DownloadStream
        {
            get { return _stream; }
        }

        public bool IsProgressKnown
        {
            get { return _size > 0; }
        }

        public long FileSize
        {
            get { return _size; }
        }

        public void Close()
        {
            if (_response != null)
            {
                _response.Close();
                _response = null;
            }
        }
    }
}
