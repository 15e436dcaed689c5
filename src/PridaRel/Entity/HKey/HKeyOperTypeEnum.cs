using System.ComponentModel;

namespace PridaRel.Entity.HKey
{
    /// <summary>
    /// 钥匙操作类型
    /// 历史操作类型。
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
        /// 重新添加
        /// </summary>
        [Description("重新登记入库")]
        ReAdd = 4,
    }
}
