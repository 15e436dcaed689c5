/*
 * Holds one store's record in a protobuf-serializable form and fills it from a SqlDataReader in
 * Create. Create reads each column as text and parses it, so the reader must expose every named
 * column. CreateSysNO formats a store ID as a fixed-width number.
 */
using System;
using System.Data.SqlClient;

namespace Evsaria.House.Erp.Common
{
    [ProtoBuf.ProtoContract]
    public class StoreInfo
    {
        public StoreInfo()
        {
            // Create overwrites this default with the stored CreateTime, so DateTime.Now survives
            // only on instances built directly.
            this.CreateTime = DateTime.Now;
        }

        /// <summary>
        /// The ProtoMember numbers fix each field's position on the wire, so changing or reusing
        /// one breaks data serialized under the old numbers.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        public int CompanyId;

        /// <summary>
        /// 数据库自动自增ID  
        /// </summary>
        [ProtoBuf.ProtoMember(2)]
        public int StoreId;

        [ProtoBuf.ProtoMember(3)]
        public string StoreName;

        [ProtoBuf.ProtoMember(4)]
        public string Wymc;

        /// <summary>
        /// 小区名称  
        /// </summary>
        [ProtoBuf.ProtoMember(5)]
        public string CommName;

        [ProtoBuf.ProtoMember(6)]
        public string Address;

        [ProtoBuf.ProtoMember(7)]
        public DateTime CreateTime;

        [ProtoBuf.ProtoMember(8)]
        public int StoreManagerUserId;

        [ProtoBuf.ProtoMember(9)]
        public int UserCount;

        [ProtoBuf.ProtoMember(10)]
        public int HouseDataCount;


        #region Create方法

        public static StoreInfo Create(SqlDataReader dr)
        {
            StoreInfo storeInfo = new StoreInfo();
            // A NULL column (DBNull) does not parse, so int.Parse and DateTime.Parse throw
            // FormatException instead of yielding a default.
            storeInfo.CompanyId = int.Parse(dr["CompanyId"].ToString());
            storeInfo.StoreId = int.Parse(dr["StoreId"].ToString());
            storeInfo.StoreName = dr["StoreName"].ToString();
            storeInfo.Wymc = dr["Wymc"].ToString();
            storeInfo.CommName = dr["CommName"].ToString();
            storeInfo.Address = dr["Address"].ToString();
            // DateTime.Parse uses the current culture, so the stored text must be readable under
            // the client's regional settings.
            storeInfo.CreateTime = DateTime.Parse(dr["CreateTime"].ToString());
            storeInfo.UserCount = int.Parse(dr["UserCount"].ToString());
            storeInfo.HouseDataCount = int.Parse(dr["HouseDataCount"].ToString());
            return storeInfo;
        }

        #endregion //Create方法  

        #region 编号生成方法

        /// <summary>
        ///	编号 生成规则  
        /// </summary>
        /// <param name="StoreId"></param>
        /// <returns></returns>
        public static string CreateSysNO(int StoreId)
        {
            // Pads to seven digits, so StoreId 42 gives "0000042". An ID of seven or more digits,
            // such as 12345678, comes back unchanged because PadLeft never truncates.
            return StoreId.ToString().PadLeft(7, '0');
        }
        #endregion //编号生成 
    }
}
