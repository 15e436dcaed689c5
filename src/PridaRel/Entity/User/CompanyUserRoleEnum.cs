namespace PridaRel.Entity.User
{
    /// <summary>
    /// 角色(数据库)
    /// </summary>
    public enum CompanyUserRoleEnum
    {
        /// <summary>
        /// 公司管理员-CompanyAdmin
        /// </summary>
        CompanyAdmin = 0,
        /// <summary>
        /// 业务员-Agent
        /// </summary>
        Agent = 1
    }
}
