namespace PridaRel.Entity.Company
{
    #region - 解散公司[删除公司] -
    /// <summary>
    /// 解散[删除]公司的请求实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class DeleteCompanyReq
    {
        /// <summary>
        /// 公司的编号
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;
    }

    /// <summary>
    /// 解散[删除]公司的返回实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class DeleteCompanyResp
    {
        /// <summary>
        /// 已删除的公司客户
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public CompanyDeleteInfo CompanyDeleteInfo;
    }
    #endregion

    #region - 从公共池领取 -
    /// <summary>
    /// 从公共池领取的请求实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class DeleteCompanyFromGlobalToPoolReq
    {
        /// <summary>
        /// 公司编号
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;

        /// <summary>
        /// 删除数量
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public int DeleteCount;
    }

    /// <summary>
    /// 从公共池领取的返回实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class DeleteCompanyFromGlobalToPoolResp
    {
        /// <summary>
        /// 是否领取成功
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public bool IsSuccess;

        /// <summary>
        /// 剩余公共池数量
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public int RemainCount;

        /// <summary>
        /// 错误信息
        /// </summary>
        [ProtoBuf.ProtoMember(3)]
        public string Error;
    }
    #endregion
}
