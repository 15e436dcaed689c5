namespace HouseClient
{
    /// <summary>
    /// 一条房源发布（刷新、删除）的结果：是否成功、网站上的地址（或提示文字）和网站上的房源编号。
    /// </summary>
    public class HousePostStatus
    {
        public HousePostStatus(bool isSuccess, string message)
        {
            IsSuccess = isSuccess;
            Message = message ?? string.Empty;
            Url = string.Empty;
            RefId = string.Empty;
        }

        public bool IsSuccess { get; private set; }

        /// <summary>发布成功后房源在网站上的地址；刷新、删除时为提示文字。</summary>
        public string Url { get; private set; }

        /// <summary>网站上的房源编号，刷新、删除时用它。</summary>
        public string RefId { get; private set; }

        /// <summary>失败的原因。</summary>
        public string Message { get; private set; }

        public static HousePostStatus Create(bool isSuccess, string url)
        {
            return Create(isSuccess, url, string.Empty);
        }

        public static HousePostStatus Create(bool isSuccess, string url, string refId)
        {
            HousePostStatus status = new HousePostStatus(isSuccess, string.Empty);
            status.Url = url ?? string.Empty;
            status.RefId = refId ?? string.Empty;
            return status;
        }
    }
}
