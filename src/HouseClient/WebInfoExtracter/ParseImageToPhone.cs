namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 电话图片识别用的字库文件名（程序目录下）。
    /// </summary>
    public static class ParseImageToPhone
    {
        /// <summary>58同城电话图片的字库</summary>
        public const string TC58Cds = "58Tel.cds";
    }
}
