namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 解析网页时的调试记录：Helper.Debug(标题).Write(内容) 写入错误日志。
    /// </summary>
    public static class Helper
    {
        public static DebugLog Debug(string title)
        {
            return new DebugLog(title);
        }

        public class DebugLog
        {
            private readonly string _title;

            public DebugLog(string title)
            {
                _title = title;
            }

            public void Write(string message)
            {
                LogManager.Error(_title, null, message);
            }
        }
    }
}
