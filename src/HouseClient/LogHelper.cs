using System;
using System.IO;
using System.Text;

namespace HouseClient
{
    /// <summary>
    /// 写错误日志：每天一个文件，文件名为 前缀+日期.log，放在 Logpath 目录下
    /// （默认是用户数据目录下的 log 目录，未登录时为数据目录下的，即菜单"打开日志文件夹"打开的目录）。写日志本身出错时不抛出。
    /// </summary>
    public class LogHelper
    {
        private readonly string _prefix;
        private readonly object _sync = new object();
        private string _logpath;

        public LogHelper(string prefix)
        {
            _prefix = prefix ?? string.Empty;
        }

        public string Logpath
        {
            get { return _logpath ?? Path.Combine(HouseCommon.CityManager.UserPath, "log"); }
            set { _logpath = value; }
        }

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
