// Stand-in for the company-edition server (the site's erp/handler/v3/ServiceHandler.ashx and the
// company pool's handler/v3/ServiceHandler.ashx): listens on 127.0.0.1 only, answers the client's
// JSON requests (base64 protobuf where ProType=pb) from the data it keeps in a JSON file.
// Usage: ErpServer.exe [settings file] [port]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ErpServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string configPath = args.Length > 0 ? args[0] : Path.Combine(baseDir, "ErpServer.config");
            XmlDocument config = new XmlDocument();
            config.Load(configPath);
            XmlElement root = config.DocumentElement;
            int port = args.Length > 1 ? int.Parse(args[1]) : int.Parse(root.GetAttribute("Port"));
            string dataFile = root.GetAttribute("DataFile");
            if (!Path.IsPathRooted(dataFile))
            {
                dataFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(configPath)), dataFile);
            }

            string host = "http://127.0.0.1:" + port + "/";
            ErpData data = new ErpData(dataFile, root);
            ErpHandler handler = new ErpHandler(data, host);

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(host);
            listener.Start();
            Console.WriteLine("ErpServer listening on " + host);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Serve(handler, context); });
            }
        }

        private static void Serve(ErpHandler handler, HttpListenerContext context)
        {
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
                string reply = handler.Handle(path, context.Request.QueryString, body, context.Request.RemoteEndPoint.Address.ToString());
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                context.Response.StatusCode = 500;
            }
            finally
            {
                context.Response.Close();
            }
        }
    }
}
