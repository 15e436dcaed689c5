// Stands for the WeChat web service (WeChat's web version: its QR login, message sync and message
// images), which can't be had: a small HTTP server on 127.0.0.1 that the helper reaches through
// HostMap.txt (*.qq.com=127.0.0.1:port). Nobody scans its QR code: a login poll after the code was
// fetched is taken as scanned and confirmed. The images it is given are the files put into its inbox
// folder after the login: each one comes to the helper as an image message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using QRCoder;

namespace WeChatServer
{
    public class Program
    {
        private static readonly object _lock = new object();
        private static string _inbox;
        private static string _uuid;
        private static bool _loggedIn;
        private static int _syncKey = 1;
        private static readonly List<string> _messages = new List<string>();
        private static readonly Dictionary<string, string> _files = new Dictionary<string, string>();
        private static readonly HashSet<string> _seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// WeChatServer.exe [port] [inbox folder]; by default 8094 and the folder wechat-inbox beside it.
        /// </summary>
        public static void Main(string[] args)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string host = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8094") + "/";
            _inbox = args.Length > 1 ? args[1] : Path.Combine(folder, "wechat-inbox");
            Directory.CreateDirectory(_inbox);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(host);
            listener.Start();
            Console.WriteLine("WeChatServer listening on " + host + ", images from " + _inbox);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate
                {
                    try
                    {
                        Answer(context);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                    finally
                    {
                        context.Response.Close();
                    }
                });
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + context.Request.Headers["X-Forwarded-Host"] + path);
            if (path == "/jslogin")
            {
                lock (_lock)
                {
                    _uuid = Guid.NewGuid().ToString("N").Substring(0, 12);
                    _loggedIn = false;
                    Write(context, "text/javascript", "window.QRLogin.code = 200; window.QRLogin.uuid = \"" + _uuid + "\";");
                }
            }
            else if (path.StartsWith("/qrcode/"))
            {
                using (QRCodeGenerator generator = new QRCodeGenerator())
                {
                    byte[] png = new PngByteQRCode(generator.CreateQrCode("https://login.weixin.qq.com/l/" + name, QRCodeGenerator.ECCLevel.M)).GetGraphic(5);
                    Write(context, "image/png", png);
                }
            }
            else if (name == "login")
            {
                // The scan is confirmed: the page to go to signs the session in.
                string uuid = context.Request.QueryString["uuid"];
                Write(context, "text/javascript", uuid == _uuid
                    ? "window.code=200;\nwindow.redirect_uri=\"https://wx.qq.com/cgi-bin/mmwebwx-bin/webwxnewloginpage?ticket=T" + uuid + "&uuid=" + uuid + "&lang=zh_CN&scan=" + DateTime.Now.Ticks + "\";"
                    : "window.code=400;");
            }
            else if (name == "webwxnewloginpage")
            {
                context.Response.StatusCode = 301;
                context.Response.RedirectLocation = "https://wx.qq.com/";
                context.Response.Headers.Add("Set-Cookie", "wxuin=1000" + _syncKey + "; Domain=qq.com; Path=/");
                context.Response.Headers.Add("Set-Cookie", "wxsid=S" + _uuid + "; Domain=qq.com; Path=/");
                Write(context, "text/xml", "<error><ret>0</ret><message></message><skey>@crypt_" + _uuid + "</skey><wxsid>S" + _uuid + "</wxsid><wxuin>1000" + _syncKey + "</wxuin><pass_ticket>P" + _uuid + "</pass_ticket><isgrayscale>1</isgrayscale></error>");
            }
            else if (name == "webwxinit")
            {
                lock (_lock)
                {
                    // What lies in the inbox now came before the login: it is not sent.
                    _loggedIn = true;
                    _messages.Clear();
                    foreach (string file in Directory.GetFiles(_inbox))
                    {
                        _seen.Add(Path.GetFileName(file));
                    }
                    Write(context, "application/json", "{\n\"BaseResponse\": {\n\"Ret\": 0,\n\"ErrMsg\": \"\"\n},\n\"Count\": 0,\n\"ContactList\": [],\n" + SyncKey()
                        + ",\n\"User\": {\n\"Uin\": 1000" + _syncKey + ",\n\"UserName\": \"@self\",\n\"NickName\": \"经纪人\"\n},\n\"SKey\": \"@crypt_" + _uuid + "\"\n}");
                }
            }
            else if (name == "synccheck")
            {
                // Held until an image comes in (at most 25 s), as the service's long poll.
                string reply = "window.synccheck={retcode:\"1101\",selector:\"0\"}";
                for (int i = 0; i < 125; i++)
                {
                    lock (_lock)
                    {
                        if (_loggedIn)
                        {
                            Collect();
                            reply = "window.synccheck={retcode:\"0\",selector:\"" + (_messages.Count > 0 ? "2" : "0") + "\"}";
                        }
                        if (!_loggedIn || _messages.Count > 0)
                        {
                            break;
                        }
                    }
                    Thread.Sleep(200);
                }
                Write(context, "text/javascript", reply);
            }
            else if (name == "webwxsync")
            {
                lock (_lock)
                {
                    StringBuilder list = new StringBuilder();
                    foreach (string id in _messages)
                    {
                        list.Append(list.Length == 0 ? "" : ",\n").Append("{\n\"MsgId\": \"" + id + "\",\n\"FromUserName\": \"@self\",\n\"ToUserName\": \"filehelper\",\n\"MsgType\": 3,\n\"Content\": \"\",\n\"ImgStatus\": 2\n}");
                    }
                    if (_messages.Count > 0)
                    {
                        _syncKey++;
                    }
                    Write(context, "application/json", "{\n\"BaseResponse\": {\n\"Ret\": 0,\n\"ErrMsg\": \"\"\n},\n\"AddMsgCount\": " + _messages.Count + ",\n\"AddMsgList\": [" + list + "],\n"
                        + SyncKey() + ",\n\"SKey\": \"@crypt_" + _uuid + "\"\n}");
                    _messages.Clear();
                }
            }
            else if (name == "webwxgetmsgimg")
            {
                string file;
                lock (_lock)
                {
                    _files.TryGetValue(context.Request.QueryString["MsgID"] ?? string.Empty, out file);
                }
                if (file != null && File.Exists(file))
                {
                    Write(context, "image/jpeg", File.ReadAllBytes(file));
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
            }
            else if (name == "webwxlogout")
            {
                lock (_lock)
                {
                    _loggedIn = false;
                }
                context.Response.StatusCode = 302;
                context.Response.RedirectLocation = "https://wx.qq.com/";
            }
            else if (path == "/")
            {
                Write(context, "text/html", "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>微信网页版</title><style>body{font-family:sans-serif;background:#f5f5f5;margin:40px;}"
                    + "h1{font-size:24px;color:#333;}p{color:#666;line-height:1.8;}.box{background:#fff;border:1px solid #ddd;padding:20px;width:600px;}</style></head>"
                    + "<body><div class=\"box\"><h1>微信网页版</h1><p>使用手机微信扫码登录，登录后向自己（或好友）发送图片即可同步到电脑。</p>"
                    + "<p>This is the stand-in of the WeChat web service: the QR login is confirmed without a phone, and every image file put into the folder "
                    + WebUtility.HtmlEncode(_inbox) + " after the login arrives as an image message.</p><p>网页版需要手机微信保持联网。请勿关闭手机微信。</p>"
                    + "<h2>常见问题</h2><ul><li>二维码失效：双击二维码刷新后重新扫描。</li><li>收不到图片：确认手机微信已联网，并发送原图。</li>"
                    + "<li>退出登录：在图片区域点右键，选择“退出登录”。</li><li>图片保存：点右键选择“另存为”，可把图片保存到电脑。</li></ul></div></body></html>");
            }
            else
            {
                context.Response.StatusCode = 404;
            }
        }

        /// <summary>
        /// Files new in the inbox become messages, each with its message id.
        /// </summary>
        private static void Collect()
        {
            foreach (string file in Directory.GetFiles(_inbox))
            {
                if (_seen.Add(Path.GetFileName(file)))
                {
                    string id = (2000000001 + _files.Count).ToString();
                    _files[id] = file;
                    _messages.Add(id);
                }
            }
        }

        private static string SyncKey()
        {
            return "\"SyncKey\": {\n\"Count\": 1,\n\"List\": [{\n\"Key\": 1,\n\"Val\": " + _syncKey + "\n}]\n}";
        }

        private static void Write(HttpListenerContext context, string contentType, string text)
        {
            Write(context, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Write(HttpListenerContext context, string contentType, byte[] data)
        {
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
