/*
 * Carries the outcome of deleting a company as a protobuf contract: house counts, result code,
 * message and time. It is built from one database row.
 */
using ProtoBuf;
using System;
using System.Data.SqlClient;

namespace Evsaria.House.Erp.Common
{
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
        /// Each column is read through ToString and then parsed, so a DBNull or malformed value
        /// throws rather than giving a default. Result is cast from the stored integer without a
        /// range check, and DeleteTime is parsed with the current culture.
        /// </summary>
        public static CompanyDeleteInfo Create(SqlDataReader dr)
        {
            CompanyDeleteInfo r = new CompanyDeleteInfo();
            r.CompanyId = int.Parse(dr["CompanyId"].ToString());
            r.HouseCount = int.Parse(dr["HouseCount"].ToString());
            r.DeletedCount = int.Parse(dr["DeletedCount"].ToString());
            r.Result = (DeleteCompanyResultEnum)int.Parse(dr["Result"].ToString());
            r.Msg = dr["Msg"].ToString();
            r.DeleteTime = DateTime.Parse(dr["DeleteTime"].ToString());
            return r;
        }
    }
}
