namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// Form窗体参数
    /// </summary>
    public class HousePageFormArgs
    {
        /// <summary>
        /// 网站url对象
        /// </summary>
        public WebSiteUrl WebSiteUrl;
        /// <summary>
        /// Url
        /// </summary>
        public string Url;
        /// <summary>
        /// 上级Url
        /// </summary>
        public string ParentUrl;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;
        /// <summary>
        /// 来源类型
        /// </summary>
        public HousePageFormSourceEnum SourceType;
        /// <summary>
        /// 房源手机号码
        /// </summary>
        public string CustomerTel;
        /// <summary>
        /// ObleTixId, ObleTixSpiderType and ObleTixDataYear are plain public fields. When unset,
        /// they keep the zero value of int and of the enum.
        /// </summary>
        public int ObleTixId;

        public SpiderType ObleTixSpiderType;

        public int ObleTixDataYear;
    }
}
