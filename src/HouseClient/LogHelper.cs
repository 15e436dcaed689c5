using System;
using System.IO;
using System.Text;

namespace HouseClient
{
    /// <summary>
    /// 写错误日志：每天一个文件，文件名为 前缀+日期.log，放在 Logpath 目录下
    /// （默认是程序目录下的 log 目录）。写日志本身出错时不抛出。
    /// </summary>
    public class LogHelper
    {
        private readonly string _prefix;
        private readonly object _sync = new object();

        public LogHelper(string prefix)
        {
            _prefix = prefix ?? string.Empty;
            Logpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
        }

        public string Logpath { get; set; }

        public void Error(string tag, Exception ex, string msg)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")).Append(' ').Append(tag).AppendLine();
            if (ex != null)
            {
                sb.AppendLine(ex.ToString());
            }
            if (!string.IsNullOrEmpty(msg))
            {
                sb.AppendLine(msg);
            }
            try
            {
                lock (_sync)
                {
                    Directory.CreateDirectory(Logpath);
                    string file = Path.Combine(Logpath, _prefix + DateTime.Now.ToString("yyyyMMdd") + ".log");
                    File.AppendAllText(file, sb.ToString(), Encoding.UTF8);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
