using System.ComponentModel;

namespace PridaRel.Entity.HKey
{
    /// <summary>
    /// 钥匙相关的公司类型
    /// </summary>
    public enum  HKeyCompanyTypeEnum
    {
        /// <summary>
        /// 本公司
        /// </summary>
        [Description("本公司")]
        Our =0,
        /// <summary>
        /// 其它公司
        /// </summary>
        [Description("其它公司")]
        Other =1,
    }
}
