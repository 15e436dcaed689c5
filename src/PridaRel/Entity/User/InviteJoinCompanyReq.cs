using System;
using Evsaria.House.Erp.Common;
namespace PridaRel.Entity.User
{
    #region - 邀请加入公司 -
    /// <summary>
    /// 邀请加入公司的请求实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class InvitJoinCompanyReq
    {
        /// <summary>
        /// 公司的编号
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2)]
        public int CompanyId;

        /// <summary>
        /// 邀请的用户手机号用户名
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(3)]
        public string InviteeMobileNO;

        /// <summary>
        /// 注册的用户名
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(4)]
        public string InviteeUserName;

        /// <summary>
        /// 注册的用户的显示姓名
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(5)]
        public string InviteeDisplayName;

        /// <summary>
        /// 注册的用户的密码
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(6)]
        public string InviteePassword;

        /// <summary>
        /// 添加已存在的用户
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(1)]
        public bool AddExistsUser;

        /// <summary>
        /// 门店编号
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(7)]
        public int StoreId;
    }

    /// <summary>
    /// 邀请加入公司的返回实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class InviteJoinCompanyResp
    {
        /// <summary>
        /// 邀请加入结果
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public InviteJoinCompanyResultEnum Result;

        /// <summary>
        /// 被邀请的用户编号
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public Int32 InviteeUserId;
    }
    #endregion
}
