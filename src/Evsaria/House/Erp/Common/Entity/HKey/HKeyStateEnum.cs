using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.HKey
{
    /// <summary>
    /// 房源钥匙状态
    /// </summary>
    public enum HKeyStateEnum
    {
        /// <summary>
        /// 在店
        /// </summary>
        [Description("在店")]
        InTheStore = 0,

        /// <summary>
        /// 归还房主
        /// </summary>
        [Description("归还房主")]
        RevertToHomeowner = 3,
    }
}
