using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.HKey
{
    /// <summary>
    /// 房源钥匙操作标识
    /// </summary>
    public enum HKeyOperTypeEnum
    {
        /// <summary>
        /// 登记入库
        /// </summary>
        [Description("登记入库")]
        Add = 0,

        /// <summary>
        /// 借出
        /// </summary>
        [Description("借出")]
        Lend = 1,

        /// <summary>
        /// 归还
        /// </summary>
        [Description("归还")]
        RevertToStore = 2,

        /// <summary>
        /// 归还房主
        /// </summary>
        [Description("归还房主")]
        RevertToHomeowner = 3,

        /// <summary>
        /// 重新登记
        /// </summary>
        [Description("重新登记入库")]
        ReAdd = 4
    }
}
