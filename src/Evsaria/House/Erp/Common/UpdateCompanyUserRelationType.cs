namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 修改员工的类型 操作类型
    /// </summary>
    public enum UpdateCompanyUserRelationType
    {
        /// <summary>
        /// 门店Id操作
        /// </summary>
        StoreId = 0,
        /// <summary>
        /// 角色Id操作
        /// </summary>        
        RoleId = 1,
    }
}
