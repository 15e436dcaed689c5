// Stands for the company's task and listing-pool server (routing table, list and detail crawl tasks,
// the pool of personal listings and its search pages), which can't be had: a small HTTP server on
// 127.0.0.1 that hands out the list tasks named in its settings file (TaskServer.config beside it),
// keeps in memory what the clients submit (lists become detail tasks, details become pool listings)
// and answers the pool searches from it. Messages are the program's own protobuf and JSON contracts.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using Partner.Common;
using Partner.Obletix.Task.Common;

namespace TaskServer
{
    public class Program
    {
        private static string _host;
        private static TaskStore _store;

        /// <summary>
        /// TaskServer.exe [settings file] [port]; the port given here wins over the file's.
        /// </summary>
        public static void Main(string[] args)
        {
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            XmlDocument doc = new XmlDocument();
            doc.Load(args.Length > 0 ? args[0] : Path.Combine(folder, "TaskServer.config"));
            string port = args.Length > 1 ? args[1] : doc.DocumentElement.GetAttribute("Port");
            _host = "http://127.0.0.1:" + port + "/";
            _store = new TaskStore(doc.DocumentElement);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(_host);
            listener.Start();
            Console.WriteLine("TaskServer listening on " + _host);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            string o = request.QueryString["o"];
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + path + " o=" + o);
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }
            if (path == "/handler/getobletixroutinghandler.ashx")
            {
                WriteProto(context, Routing());
            }
            else if (path == "/handler/servicehandler.ashx" && o == "claimlisttaskv3")
            {
                WriteProto(context, _store.ClaimListTasks(ProtoBufSerializer.FromByteArray<TaskGlobalClaimListV3Args>(body)));
            }
            else if (path == "/handler/servicehandler.ashx" && o == "submitlisttaskresultv3")
            {
                WriteProto(context, _store.SubmitListTaskResults(ProtoBufSerializer.FromByteArray<TaskGlobalSubmitListResultV3Args>(body)));
            }
            else if (path == "/handler/servicehandler.ashx" && o == "submitlist")
            {
                WriteProto(context, _store.SubmitList(ProtoBufSerializer.FromByteArray<TaskPoolSubmitListArgs>(body)));
            }
            else if (path == "/handler/servicehandler.ashx" && o == "claiminfo")
            {
                WriteProto(context, _store.ClaimInfo(ProtoBufSerializer.FromByteArray<TaskPoolClaimInfoArgs>(body)));
            }
            else if (path == "/handler/servicehandler.ashx" && o == "submitinfo")
            {
                WriteProto(context, _store.SubmitInfo(ProtoBufSerializer.FromByteArray<TaskPoolSubmitInfoArgs>(body)));
            }
            else if (path == "/handler/getnewhouseidhandler.ashx")
            {
                WriteProto(context, _store.NewHouse(ProtoBufSerializer.FromByteArray<NewHouseArgs>(body)));
            }
            else if (path == "/handler/operhandler.ashx" && o == "del")
            {
                WriteProto(context, _store.Delete(ProtoBufSerializer.FromByteArray<ObletixDeleteArgs>(body)));
            }
            else if (path == "/scondition.aspx")
            {
                Write(context, "application/json", PoolPages.Condition(_store, request.QueryString["city"]));
            }
            else if (path == "/s.aspx")
            {
                Write(context, "application/json", PoolPages.Search(_store, Encoding.UTF8.GetString(body)));
            }
            else if (path == "/default.aspx")
            {
                Write(context, "text/html", PoolPages.ListPage(_store, request.QueryString["city"], request.QueryString["page"], RawQueryValue(request.Url.Query, "args")));
            }
            else if (path.StartsWith("/house/"))
            {
                string page = PoolPages.HousePage(_store, request.Url.AbsolutePath);
                if (page == null)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                Write(context, "text/html", page);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
        }

        /// <summary>
        /// Every role (list tasks, detail-task pool, listing pool) is this server, for every province.
        /// </summary>
        private static ObletixServerRouting Routing()
        {
            ObletixServerRouting routing = new ObletixServerRouting();
            routing.TaskGlobal = new TaskGlobalRouting() { Host = new ObletixHost() { HostId = "taskglobal", ServerHost = _host } };
            routing.TaskPool = new TaskPoolRouting();
            routing.TaskPool.HostDic.Add("*", new ObletixHost() { HostId = "taskpool1", ServerHost = _host });
            routing.ObletixPool = new ObletixPoolRouting();
            routing.ObletixPool.HostDic.Add("*", new ObletixHost() { HostId = "obletixpool1", ServerHost = _host });
            return routing;
        }

        /// <summary>
        /// A query value as sent (still URL-encoded), so separators inside encoded parts stay apart.
        /// </summary>
        private static string RawQueryValue(string query, string name)
        {
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                if (pair.StartsWith(name + "="))
                {
                    return pair.Substring(name.Length + 1);
                }
            }
            return string.Empty;
        }

        private static void WriteProto<T>(HttpListenerContext context, T message)
        {
            byte[] data = ProtoBufSerializer.ToByteArray(message);
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        private static void Write(HttpListenerContext context, string contentType, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
