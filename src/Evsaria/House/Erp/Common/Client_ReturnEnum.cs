/*
 * Result codes for user lookup, company creation and update, joining, inviting, user deletion and
 * house-data updates, several marked Obsolete. Members without explicit values are numbered from 0
 * in declaration order, so inserting or reordering members changes the integers they map to.
 */
using System;
using Partner.Common;
using ProtoEntity = global::ProtoBuf.ProtoContractAttribute;
using ProtoMember = global::ProtoBuf.ProtoMemberAttribute;
using ProtoEnum = global::ProtoBuf.ProtoEnumAttribute;
using ProtoIgnore = global::ProtoBuf.ProtoIgnoreAttribute;

namespace Evsaria.House.Erp.Common
{
    public enum GetUserInfoResultEnum
    {
        Exists,
        UnExists,
        ServerError
    }

    [Obsolete]
    public enum CreateCompanyResultEnum
    {
        Success,
        ServerError,
        ReqError,
        OverLimit
    }

    [Obsolete]
    public enum UpdateCompanyInfResultEnum
    {
        Success,
        ServerError,
        ReqError,
        UnPermission
    }
    
    [Obsolete]
    public enum AgreeJoinCompanyResultEnum
    {
        Success,
        ServerError,
        UnExistsInvite
    }

    /// <summary>
    /// Same members and order as the obsolete AgreeJoinCompanyResultEnum, so the two share their
    /// numbers: Success 0, ServerError 1, UnExistsInvite 2.
    /// </summary>
    public enum RefuseJoinCompanyResultEnum
    {
        Success,
        ServerError,
        UnExistsInvite
    }

    [Obsolete]
    public enum DeleteUserResultEnum
    {
        Success,
        ServerError,
        UnExistsInvite
    }

    /// <summary>
    /// Numbered by position, from Success 0 through OverLimit 7.
    /// </summary>
    public enum InviteJoinCompanyResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 服务器错误
        /// </summary>
        ServerError,
        /// <summary>
        /// 请求错误
        /// </summary>
        ArgsError,
        /// <summary>
        /// 没有找到手机号的激活用户
        /// </summary>
        UnExistsMobileNO,
        /// <summary>
        /// 已经存在
        /// </summary>
        HasJoin,
        /// <summary>
        /// 手机号不安全
        /// </summary>
        ExistsMobileNO,
        /// <summary>
        /// 用户名不安全
        /// </summary>
        ExistsUserName,
        /// <summary>
        /// 公司员工数超限制
        /// </summary>
        OverLimit
    }

    /// <summary>
    /// Values are pinned explicitly from 0 to 4, so their numbers stay fixed if members are
    /// reordered.
    /// </summary>
    public enum UpdateCompanyHouseDataResultEnum
    {
        Success = 0,
        ServerError = 1,
        Exist = 2,
        OverMaxHouseCount = 3,
        /// <summary>
        /// 未录入去重剔除字段
        /// </summary>
        UnInputRepetitionExclusionField=4
    }


    public enum UpdateCompanyInfoNotifyResultEnum
    {
        Success,
        ServerError
    }
}
