namespace HouseClient
{
    /// <summary>
    /// 选择网站账号对话框（SelectPostSite）用于哪种工作。
    /// </summary>
    public enum PostAction
    {
        发布,
        刷新,
        删除
    }
}
