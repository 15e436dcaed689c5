// Stands for WinHttpRequestClass of the Windows WinHttp COM library (winhttp.dll), which the
// helper uses to see whether the WeChat site answers; done here with the program's HTTP layer.
using System.Collections.Generic;
using System.Text;
using HouseClient;

namespace WeChatImageHelper
{
    internal class WinHttpClass
    {
        private string _method;
        private string _url;
        private readonly Dictionary<string, string> _header = new Dictionary<string, string>();
        private readonly HousePostData _post = new HousePostData(new HttpClient());

        /// <summary>The reply's bytes; null when there was none.</summary>
        public object ResponseBody;

        public void Open(string Method, string Url, object Async)
        {
            _method = Method;
            _url = Url;
            _post.IsSleep = false;
        }

        public void SetRequestHeader(string Header, string Value)
        {
            _header[Header] = Value;
        }

        public void Send(object Body)
        {
            if (_method == "GET")
            {
                ResponseBody = _post.GetResponseBody(_url, null, _header);
                return;
            }
            HousePostWebPage page = new HousePostWebPage();
            page.Fields.Add(new TextField(string.Empty, (string)Body, TextFieldType.PlainText));
            string body = null;
            ResponseBody = _post.PostForm(_url, null, page, _header, ref body) ? Encoding.UTF8.GetBytes(body) : null;
        }
    }
}
