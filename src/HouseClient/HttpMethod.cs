namespace HouseClient
{
    /// <summary>
    /// 请求方式；大写写法与首字母大写写法是同一个值。
    /// </summary>
    public enum HttpMethod
    {
        Get = 0,
        GET = 0,
        Post = 1,
        POST = 1
    }
}
