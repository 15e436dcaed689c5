namespace PridaRel.Entity.User
{
    /// <summary>
    /// 公司员工配置
    /// </summary>
    public enum CompanyUserConfigTypeEnum
    {
        /// <summary>
        /// 房客源列表字段显示配置
        /// </summary>
        ColumnList = 0,
    }
}
