using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.HKey
{
    /// <summary>
    /// 房源钥匙单位名称类型枚举
    /// </summary>
    public enum HKeyCompanyTypeEnum
    {
        /// <summary>
        /// 本公司
        /// </summary>
        [Description("本公司")]
        Our = 0,

        /// <summary>
        /// 其它公司
        /// </summary>
        [Description("其它公司")]
        Other = 1
    }
}
