namespace PridaRel.Entity.User
{
    /// <summary>
    /// 获取员工信息结果
    /// </summary>    
    public enum GetUserInfoResultEnum
    {
        /// <summary>
        /// 员工存在
        /// 返回UserInfo
        /// </summary>
        Exists = 0,  //员工存在

        /// <summary>
        /// 员工不存在
        /// </summary>
        UnExists = 1,  //员工不存在

        /// <summary>
        /// 服务器错误
        /// </summary>
        ServerError = 2, //服务器错误
    }
}
