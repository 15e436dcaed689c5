using HouseClient.WebInfoExtracter;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 分页信息.
    /// </summary>
    public class TaskPrototypePageInfo
    {
        /// <summary>
        /// 本页码.
        /// </summary>
        public int PageNO;
        /// <summary>
        /// 本页地址.
        /// </summary>
        public string PageUrl;

        /// <summary>
        /// 这组信息在抓取列表中有几笔数据.
        /// </summary>
        public int PageDataCount;

        /// <summary>
        /// 58城市编号.
        /// </summary>
        public string _58CityKey;
        /// <summary>
        /// 58城市Id.
        /// </summary>
        public string _58CityId;
        /// <summary>
        /// 58区域编号.
        /// </summary>
        public string _58WymcKey;
        /// <summary>
        /// 58区域Id.
        /// </summary>
        public string _58WymcId;

    }

    /// <summary>
    /// 指定下载数据的渠道.
    /// </summary>
    public enum DownloadChannelEnum
    {
        /// <summary>
        /// 默认方式，浏览器模拟桌面PC下载.
        /// </summary>
        Web = 1,
        /// <summary>
        /// 模拟手机网页下载.
        /// </summary>
        Wap,
        /// <summary>
        /// 模拟App下载.
        /// </summary>
        App,
        /// <summary>
        /// 微信公共平台模拟下载.
        /// </summary>
        MP
    }
}
