namespace PridaRel.Entity.User
{
    /// <summary>
    /// 邀请加入公司的结果
    /// </summary>
    public enum InviteJoinCompanyResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 服务器错误  
        /// </summary>
        ServerError = 1,
        /// <summary>
        /// 参数错误 （ 例如：RoleId错误，角色至能是公司管理员、或业务员）
        /// </summary>
        ArgsError = 2,
        /// <summary>
        /// 手机号不存在 
        /// </summary>
        UnExistsMobileNO = 3,
        /// <summary>
        /// 已经处理过邀请
        /// </summary>
        HasJoin = 4,
        /// <summary>
        /// 手机号已存在
        /// </summary>
        ExistsMobileNO = 5,
        /// <summary>
        /// 登录账号已存在
        /// </summary>
        ExistsUserName = 6,

        /// <summary>
        /// 公司授权的员工人数已到上限
        /// </summary>
        OverLimit = 7

    }
}
