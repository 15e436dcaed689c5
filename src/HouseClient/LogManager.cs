using System;

namespace HouseClient
{
    /// <summary>
    /// 错误日志，写入以"log_"开头的日志文件；各模块的日志类继承它并换用自己的文件
    /// </summary>
    public class LogManager
    {
        static LogHelper _log = null;

        static LogManager()
        {
            _log = new LogHelper("log_");
        }

        public static void Error(string tag, Exception ex)
        {
            Error(tag, ex, null);
        }

        public static void Error(string msg)
        {
            Error(msg, null);
        }

        public static void Error(string tag, Exception ex, string msg)
        {
            _log.Error(tag, ex, msg);
        }
    }
}
