/*
 * Sends all upgrade logging, whatever the method name, to one LogHelper built in the static
 * constructor. Info and InfoFmt also go through LogHelper.Error, so informational and error
 * messages share one log. SetLogPath redirects every later write from all callers.
 */
using System;
using HouseCommon;

namespace HouseClient.UpdaterV2
{
    public class UpgradeLog : LogManager
    {
        static LogHelper _remindLog = null;

        static UpgradeLog()
        {
            _remindLog = new LogHelper("upgrade_");
        }

        public static void SetLogPath(string path)
        {
            _remindLog.Logpath = path;
        }

        /// <summary>
        /// 写提示信息
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="ex"></param>
        public static void Error(string tag, Exception ex)
        {
            // Every overload funnels into the three-argument Error; here the message slot is null.
            Error(tag, ex, null);
        }

        public static void Error(string msg)
        {
            // The null binds to the Exception parameter, so a plain message is logged as the tag
            // with no exception.
            Error(msg, null);
        }

        /// <summary>
        /// 写提示信息
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="ex"></param>
        /// <param name="msg"></param>
        public static void Error(string tag, Exception ex, string msg)
        {
            _remindLog.Error(tag, ex, msg);
        }

        public static void ErrorFormat(Exception ex, string format, params object[] args)
        {
            Error(String.Format(format, args), ex);
        }

        /// <summary>
        /// 写信息
        /// </summary>
        /// <param name="msg"></param>
        public static void Info(string msg)
        {
            Error(msg, null);
        }

        /// <summary>
        /// 写信息
        /// </summary>
        public static void InfoFmt(string format, params object[] args)
        {
            Error(String.Format(format, args));
        }
    }
}
