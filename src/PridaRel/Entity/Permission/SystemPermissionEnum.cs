namespace PridaRel.Entity.Permission
{
    /// <summary>
    /// 系统权限
    /// </summary>
    public enum SystemPermissionEnum
    {
        /// <summary>
        /// 公司管理
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Manager, Code = "M01")]
        公司管理 = 0,
        /// <summary>
        /// 权限管理
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Manager, Code = "M02")]
        权限管理 = 1,
        /// <summary>
        /// 系统配置
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Manager, Code = "M03")]
        系统配置 = 2,
        /// <summary>
        /// 员工管理
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B001")]
        员工管理 = 3,
        /// <summary>
        /// 转移房源
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B002")]
        转移房源 = 4,
        /// <summary>
        /// 房源等级设置
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B003")]
        房源等级设置 = 5,
        /// <summary>
        /// 房源状态设置
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B004")]
        房源状态设置 = 6,
        /// <summary>
        /// 修改房源图片
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B005")]
        修改房源图片 = 7,
        /// <summary>
        /// 修改房源
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B006", Introduction = "包括查看、修改业主信息")]
        修改房源 = 8,
        /// <summary>
        /// 删除房源
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B007")]
        删除房源 = 9,
        /// <summary>
        /// 房源跟进
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B008")]
        房源跟进管理 = 10,
        /// <summary>
        /// 公私盘
        /// </summary>
        [SystemPermissionA(Level = SystemPermissionLevelEnum.Business, Code = "B009")]
        公私盘设置 = 11,
    }

    /// <summary>
    /// 系统权限级别
    /// </summary>
    public enum SystemPermissionLevelEnum
    {
        /// <summary>
        /// 管理者级别
        /// </summary>
        Manager = 0,
        /// <summary>
        ///  业务级别
        /// </summary>
        Business = 1,
    }
}
