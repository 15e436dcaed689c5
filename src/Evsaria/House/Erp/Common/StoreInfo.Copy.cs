/*
 * Defines the store record, serialized with protobuf-net, and two helpers. Create builds a record
 * from the current row of a SqlDataReader by column name, and CreateSysNO formats a store number
 * as a fixed-width string.
 */
#region

using System;
using System.Data.SqlClient;
using ProtoBuf;

#endregion

namespace Evsaria.House.Erp.Common
{
    [ProtoContract]
    public class StoreInfo
    {
        /// <summary>
        /// ProtoMember numbers are the wire tags; changing or reusing one stops data serialized
        /// earlier from mapping onto the right field.
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int StoreId;
        [ProtoMember(3)]
        public string StoreName;
        [ProtoMember(4)]
        public string Wymc;
        [ProtoMember(5)]
        public string CommName;
        [ProtoMember(6)]
        public string Address;
        [ProtoMember(7)]
        public DateTime CreateTime;
        [ProtoMember(8)]
        public int StoreManagerUserId;
        [ProtoMember(9)]
        public int UserCount;
        [ProtoMember(10)]
        public int HouseDataCount;

        /// <summary>
        /// CreateTime defaults to the current local time; Create replaces it with the stored value.
        /// </summary>
        public StoreInfo()
        {
            CreateTime = DateTime.Now;
        }
        public static StoreInfo Create(SqlDataReader dr)
        {
            // Each column is converted with ToString and then parsed, so a missing column throws
            // IndexOutOfRangeException and text that does not parse throws FormatException;
            // DateTime.Parse uses the current culture.
            StoreInfo value = new StoreInfo
            {
                CompanyId = (int.Parse(dr["CompanyId"].ToString())),
                StoreId = (int.Parse(dr["StoreId"].ToString())),
                StoreName = (dr["StoreName"].ToString()),
                Wymc = (dr["Wymc"].ToString()),
                CommName = (dr["CommName"].ToString()),
                Address = (dr["Address"].ToString()),
                CreateTime = (DateTime.Parse(dr["CreateTime"].ToString())),
                UserCount = (int.Parse(dr["UserCount"].ToString())),
                HouseDataCount = (int.Parse(dr["HouseDataCount"].ToString())),
            };
            return value;
        }
        //获得公司门店编号
        public static string CreateSysNO(int StoreId)
        {
            // Pads to seven digits: 42 becomes "0000042", while a number that already has seven or
            // more digits is returned unchanged.
            return StoreId.ToString().PadLeft(7,'0');
        }
    }
}
