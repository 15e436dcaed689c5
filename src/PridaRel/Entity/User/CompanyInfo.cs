using System.Collections.Generic;
namespace PridaRel.Entity.User
{
    /// <summary>
    /// 获取公司用户列表的请求实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class GetCompanyUserListReq
    {
        /// <summary>
        /// 公司的编号
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;

        /// <summary>
        /// 读取缓存
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public bool FromCache;
    }

    /// <summary>
    /// 获取公司用户列表的返回实体
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public class GetCompanyUserListResp
    {
        /// <summary>
        /// 公司用户列表
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public List<CompanyUserInfo> List;
    }
}
