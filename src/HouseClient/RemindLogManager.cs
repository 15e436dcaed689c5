/*
 * Sends every error-logging call to one static LogHelper, which the static constructor creates
 * with the "workerremindlog_" prefix. The shorter overloads fill the missing parts with null and
 * pass the call on to the three-argument overload.
 */
using System;

namespace HouseClient
{
    public class RemindLogManager : LogManager
    {
        public RemindLogManager()
        { 
        }

        static LogHelper _remindLog = null;
        static RemindLogManager(){
            _remindLog = new LogHelper("workerremindlog_");
        }

        //记录WorkerRemind
        public static void Error(string tag, Exception ex)
        {
            Error(tag, ex, null);
        }

        public static void Error(string msg)
        {
            // This resolves to the (tag, exception) overload, so the message travels as the tag
            // with a null exception.
            Error(msg, null);
        }

        public static void Error(string tag, Exception ex, string msg)
        {
            _remindLog.Error(tag, ex, msg);
        }

        public static void ErrorFormat(Exception ex, string format, params object[] args)
        {
            Error(String.Format(format, args), ex);
        }
    }
}
