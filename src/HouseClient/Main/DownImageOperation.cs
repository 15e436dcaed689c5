using System;
using System.Drawing;
using System.IO;
using System.Threading;

namespace HouseClient
{
    /// <summary>
    /// 在后台下载一张图片（加上OnDowned时开始），下载完成（失败时为null）后触发OnDowned
    /// </summary>
    public class DownImageOperation
    {
        private readonly string _url;
        private readonly string _referer;

        private Action<Image> _onDowned;
        private bool _started = false;

        /// <summary>
        /// 第一个处理者加上时开始下载
        /// </summary>
        public event Action<Image> OnDowned
        {
            add
            {
                _onDowned += value;
                if (!_started)
                {
                    _started = true;
                    ThreadPool.QueueUserWorkItem(Down);
                }
            }
            remove { _onDowned -= value; }
        }

        public DownImageOperation(string url, string referer)
        {
            _url = url;
            _referer = referer;
        }

        private void Down(object state)
        {
            Image img = null;
            try
            {
                HousePostData http = new HousePostData(new HttpClient());
                byte[] bytes = http.GetResponseBody(_url, _referer, null);
                if (bytes != null && bytes.Length > 0)
                {
                    img = Image.FromStream(new MemoryStream(bytes));
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("DownImageOperation " + _url, ex);
            }
            Action<Image> handler = _onDowned;
            if (handler != null)
            {
                handler(img);
            }
        }
    }
}
