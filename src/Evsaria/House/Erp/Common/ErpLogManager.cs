/*
 * Routes ERP error logging through one shared LogHelper built with the "erp_" prefix. Every Error
 * overload and ErrorFormat end in the three-argument Error, and SetLogPath changes where that
 * single instance writes.
 */
using HouseClient;
using System;

namespace Evsaria.House.Erp.Common
{
    public class ErpLogManager : LogManager
    {
        #region 字段属性

        // 提醒日志
        private static LogHelper _remindLog = null;
        #endregion

        #region 构造和方法
        /// <summary>
        /// The static constructor runs before any static member is used, so _remindLog is already
        /// built when SetLogPath or Error is first called.
        /// </summary>
        static ErpLogManager()
        {
            _remindLog = new LogHelper("erp_");
        }

        /// <summary>
        /// 设置新的日志存储路径
        /// </summary>
        /// <param name="path">新路径</param>
        public static void SetLogPath(string path)
        {
            // Sets the path on the shared instance, so it applies to every later log call from any
            // caller.
            _remindLog.Logpath = path;
        }
        #endregion

        /// <summary>
        /// 异常日志,程序应该是永不异常
        /// </summary>
        /// <param name="tag">标签</param>
        /// <param name="ex">异常状态</param>
        public static void Error(string tag, Exception ex)
        {
            Error(tag, ex, null);
        }

        /// <summary>
        /// 异常日志,程序有异常
        /// </summary>
        /// <param name="msg">额外信息</param>
        public static void Error(string msg)
        {
            // With two arguments this binds to Error(string, Exception), so the message travels as
            // the tag with a null exception.
            Error(msg, null);
        }

        /// <summary>
        /// 异常日志,程序应该是永不异常
        /// </summary>
        /// <param name="tag">标签</param>
        /// <param name="ex">异常状态</param>
        /// <param name="msg">额外信息</param>
        public static void Error(string tag, Exception ex, string msg)
        {
            _remindLog.Error(tag, ex, msg);
        }

        public static void ErrorFormat(Exception ex, string format, params object[] args)
        {
            // The formatted text is passed as the tag. If the format refers to more arguments than
            // are supplied, string.Format throws.
            Error(string.Format(format, args), ex);
        }
    }
}
