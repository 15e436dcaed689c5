/*
 * Holds Protocol Buffers message types for company operations. The join-list request and response
 * pair is marked obsolete. CompanyDeleteInfo reports a company deletion: its house counts, a
 * result code, a message and a time. It can be filled from a SQL row.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Evsaria.House.Erp.Common;

namespace PridaRel.Entity.Company
{
    #region Obsolete

    [ProtoContract]
    [Obsolete]
    public class GetJoinCompanyListReq
    {
        [ProtoMember(1)]
        public int UserId;
    }
    [ProtoContract]
    [Obsolete]
    public class GetJoinCompanyListResp
    {
        [ProtoMember(1)]
        public List<JoinCompanyInfo> List;
    }

    #endregion

    [ProtoContract]
    public class CompanyDeleteInfo
    {
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int HouseCount;
        [ProtoMember(3)]
        public int DeletedCount;
        [ProtoMember(4)]
        public DeleteCompanyResultEnum Result;
        [ProtoMember(5)]
        public string Msg;
        [ProtoMember(6)]
        public DateTime DeleteTime;

        /// <summary>
        /// Each column is turned to text and parsed. A NULL value makes the int or DateTime parse
        /// throw. Result is cast from the integer without checking that it is a defined enum value.
        /// DeleteTime is parsed with the current culture's date format.
        /// </summary>
        public static CompanyDeleteInfo Create(System.Data.SqlClient.SqlDataReader dr)
        {
            return new CompanyDeleteInfo
            {
                CompanyId = int.Parse(dr["CompanyId"].ToString()),
                HouseCount = int.Parse(dr["HouseCount"].ToString()),
                DeletedCount = int.Parse(dr["DeletedCount"].ToString()),
                Result = (DeleteCompanyResultEnum)int.Parse(dr["Result"].ToString()),
                Msg = dr["Msg"].ToString(),
                DeleteTime = DateTime.Parse(dr["DeleteTime"].ToString()),
            };
        }
    }
}
