using Partner.Common;

namespace Partner.Obletix.Task.Common
{
    /// <summary>
    /// 透传协议码枚举
    /// 数值：范围写死；迟后追加。
    /// </summary>
    public enum ObletixProtocolCodeEnum
    {
        /// <summary>
        /// ok
        /// </summary>
        OK = 200,

        /// <summary>
        /// 请求错误或异常
        /// </summary>
        BadRequest = 400,

        /// <summary>
        /// 未购买动态ip权限
        /// </summary>
        UnProxyIP = 450,

        /// <summary>
        /// 未购买采集服务
        /// </summary>
        UnOpenObletixTask = 451,

        /// <summary>
        /// 未购买数据上传服务
        /// </summary>
        UnOpenUploadClientVersionData = 452,

        /// <summary>
        /// 未领到合适的列表任务
        /// </summary>
        NotFindListTask = 453,

        /// <summary>
        /// 未领到合适的详细任务
        /// </summary>
        NotFindInfoTask = 454,

        /// <summary>
        /// 非最新版本
        /// </summary>
        IsnotLatestVersionOfHouseClient = 455,


        /// <summary>
        /// 提交的详细任务数据不符合规范
        /// </summary>
        CheckSubmitInfoDataError = 466,

        /// <summary>
        /// 服务器异常
        /// </summary>
        ServerError = 500,
    }

    /// <summary>
    /// 任务状态枚举
    /// 数值：范围写死；迟后追加。
    /// </summary>
    public enum TaskStateTypeEnum
    {
        /// <summary>
        /// 任务等待抓取
        /// </summary>
        Wait = 0,

        /// <summary>
        /// 任务已经领取
        /// </summary>
        Claim = 1,

        /// <summary>
        /// 任务停止
        /// </summary>
        Stop = 2,

        /// <summary>
        /// 任务结束
        /// </summary>
        Over = 3
    }
}
