using Partner.Common;
using System.Collections.Generic;
using ProtoEntity = global::ProtoBuf.ProtoContractAttribute;
using ProtoMember = global::ProtoBuf.ProtoMemberAttribute;
using ProtoEnum = global::ProtoBuf.ProtoEnumAttribute;
using ProtoIgnore = global::ProtoBuf.ProtoIgnoreAttribute;

namespace Evsaria.House.Erp.Common
{
    #region 系统配置
    /// <summary>
    /// Maps system column keys to their values.
    /// </summary>
    [ProtoEntity]
    public class SystemConfig
    {
        public Dictionary<string, string> SystemColumnList;
    }
    #endregion

    /// <summary>
    /// 公司用户配置类型
    /// </summary>
    public enum CompanyUserConfigTypeEnum
    {
        /// <summary>
        /// The only configuration type defined here.
        /// </summary>
        ColumnList
    }
    
    /// <summary>
    /// 公司用户状态
    /// </summary>
    public enum CompanyUserStatusEnum
    {
        /// <summary>
        /// 启用
        /// </summary>
        Active,
        /// <summary>
        /// 等待验证
        /// </summary>
        Wait,
        /// <summary>
        /// 拒绝
        /// </summary>
        Refuse,
        /// <summary>
        /// 离职
        /// </summary>
        Quit,
        OK = Active
    }

    /// <summary>
    /// 公司用户权限
    /// </summary>
    public enum CompanyUserRoleEnum
    {
        /// <summary>
        /// 管理员
        /// </summary>
        CompanyAdmin,
        /// <summary>
        /// 经纪人
        /// </summary>
        Agent
    }

    /// <summary>
    /// 去重剔除方式2
    /// </summary>
    public enum CompanyHouseConfig_RemoveRepeat_OtherEnum
    {
        AreaName,
        Building,
        TcTel
    }
}
