using System.ComponentModel;

namespace PridaRel.Entity.HKey
{
    /// <summary>
    ///钥匙状态
    /// </summary>
    public enum HKeyStateEnum
    {
        /// <summary>
        /// 在店-默认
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
