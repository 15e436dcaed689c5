namespace HouseClient
{
    /// <summary>
    /// 本机可用的Chrome内核：没有（只能用Windows自带的浏览器）、内嵌的 Chrome 3.3359、已安装的 Chrome。
    /// </summary>
    public enum ChromeVersionEnum
    {
        Win = 0,
        Chrome33359 = 1,
        Chrome = 2,
    }
}
