// Stands for WinHttpRequestClass of the Windows WinHttp COM library (winhttp.dll), which the
// helper uses to see whether the WeChat site answers; done here with System.Net.
using System.Net;
using System.Text;

namespace WeChatImageHelper
{
    internal class WinHttpClass
    {
        private string _method;
        private string _url;
        private WebClient _client = new WebClient();

        public object ResponseBody;

        public void Open(string Method, string Url, object Async)
        {
            _method = Method;
            _url = Url;
        }

        public void SetRequestHeader(string Header, string Value)
        {
            _client.Headers[Header] = Value;
        }

        public void Send(object Body)
        {
            ResponseBody = _method == "GET" ? _client.DownloadData(_url) : _client.UploadData(_url, _method, Encoding.UTF8.GetBytes((string)Body));
        }
    }
}
