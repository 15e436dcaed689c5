/*
 * Static error log that writes through one LogHelper, created in the static constructor with the
 * prefix "erp_". SetLogPath changes the path for all later writes. Every Error overload ends in
 * the three-argument form.
 */
using System;
using System.Windows.Forms;
using System.Web;
using Partner.Common;
using HouseClient;

namespace Evsaria.House.Erp
{
    /// <summary>
    /// erp的日志类
    /// </summary>
    public class ErpLogManager : LogManager
    {
        static LogHelper _remindLog = null;
        static ErpLogManager()
        {
            _remindLog = new LogHelper("erp_");
        }
        
        public static void SetLogPath(string path)
        {
            _remindLog.Logpath = path;
        }

        public static void Error(string tag, Exception ex)
        {
            Error(tag, ex, null);
        }
        
        public static void Error(string msg)
        {
            // The message is passed as the tag, with no exception and a null msg.
            Error(msg, null);
        }

        public static void Error(string tag,Exception ex, string msg)
        {
            _remindLog.Error(tag, ex,msg);
        }

        public static void ErrorFormat(Exception ex, string format, params object[] args)
        {
            // The formatted text becomes the tag, not msg.
            Error(string.Format(format,args),ex);
        }
    }
}
