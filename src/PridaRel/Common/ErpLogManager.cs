/*
 * Sends all error logging through one LogHelper with the prefix "erp_". The static constructor
 * creates it before any member runs. Every overload ends in Error(tag, ex, msg). The
 * single-message and format overloads pass their text in the tag position and leave the message
 * null.
 */
using System;
using HouseClient;

namespace PridaRel.Common
{
    public class ErpLogManager : LogManager
    {
        static LogHelper _remindLog = null;
        static ErpLogManager()
        {
            _remindLog = new LogHelper("erp_");
        }

        public static void SetLogPath(string path)
        {
            // _remindLog is shared by all callers, so changing Logpath affects every later write.
            _remindLog.Logpath = path;            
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
            _remindLog.Error(tag, ex, msg);
        }

        public static void ErrorFormat(Exception ex, String format, params Object[] args)
        {
            Error(String.Format(format, args), ex);
        }
    }
}
