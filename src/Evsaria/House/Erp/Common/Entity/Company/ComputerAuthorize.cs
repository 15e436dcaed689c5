/*
 * Holds one client computer authorization record for a company. It is serialized with protobuf-net
 * under the numbered ProtoMember tags, and Create builds it from a database row.
 */
using ProtoBuf;
using System;
using System.Data.SqlClient;

namespace Evsaria.House.Erp.Common.Entity.Company
{
    /// <summary>
    /// 客户端电脑授权表
    /// </summary>
    [ProtoContract]
    public class ComputerAuthorize
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;
        /// <summary>
        /// 客户端授权类型
        /// </summary>
        [ProtoMember(2)]
        public ClientTypeEnum ClientType;
        /// <summary>
        /// 授权电脑号码
        /// </summary>
        [ProtoMember(3)]
        public int ComputerNO;
        /// <summary>
        /// 电脑Mac地址
        /// </summary>
        [ProtoMember(4)]
        public string MAC;
        /// <summary>
        /// 添加时间
        /// </summary>
        [ProtoMember(5)]
        public DateTime AddTime;
        /// <summary>
        /// 最后登陆时间
        /// </summary>
        [ProtoMember(6)]
        public DateTime LastLoginTime;
        /// <summary>
        /// 状态
        /// </summary>
        [ProtoMember(7)]
        public ComputerAuthorizeStatusEnum Status;

        /// <summary>
        /// 根据数据读取器数据创建一个客户端电脑授权表
        /// </summary>
        /// <param name="dr">数据读取器</param>
        /// <returns>返回客户端电脑授权表</returns>
        public static ComputerAuthorize Create(SqlDataReader dr)
        {
            // Each column is read by name and converted through its string form, so the row must
            // contain all seven columns. A NULL column prints as an empty string and makes
            // int.Parse or DateTime.Parse throw. DateTime parsing uses the current culture.
            // ClientType and Status are cast from the parsed integer with no check that the value
            // is a defined enum member.
            return new ComputerAuthorize()
            {
                CompanyId = int.Parse(dr["CompanyId"].ToString()),
                ClientType = (ClientTypeEnum)int.Parse(dr["ClientType"].ToString()),
                ComputerNO = int.Parse(dr["ComputerNO"].ToString()),
                MAC = dr["MAC"].ToString(),
                AddTime = DateTime.Parse(dr["AddTime"].ToString()),
                LastLoginTime = DateTime.Parse(dr["LastLoginTime"].ToString()),
                Status = (ComputerAuthorizeStatusEnum)int.Parse(dr["Status"].ToString()),
            };
        }
    }
}
