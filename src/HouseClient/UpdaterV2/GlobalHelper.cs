namespace HouseClient.UpdaterV2
{
    public class GlobalHelper
    {
        /// <summary>
        /// IOException的消息是否为文件被另一进程占用(Windows英文/中文消息，Mono的Sharing violation)
        /// </summary>
        public static bool UsedByAnotherProcess(string message)
        {
            return message != null && (message.Contains("being used by another process") || message.Contains("另一进程使用") || message.Contains("Sharing violation"));
        }
    }
}
