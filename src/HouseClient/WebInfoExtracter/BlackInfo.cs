namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 黑名单中的一个电话。
    /// </summary>
    public class BlackInfo
    {
        public string TelNO;
    }
}
