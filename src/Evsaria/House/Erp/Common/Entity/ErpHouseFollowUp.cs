/*
 * A serializable record of one follow-up action on a house, with protobuf tags fixing its wire
 * layout. It can be built empty for deserialization, built from ids with empty text and the
 * current time, or built from a DataRow. IsValid accepts a record only when all four ids are
 * positive and both Type and Content are non-empty.
 */
namespace Evsaria.House.Erp.Common.Entity
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using System.Data;

    /// <summary>
    /// The ProtoMember numbers identify each field on the wire, so renumbering a field breaks
    /// reading data that was serialized earlier.
    /// </summary>
    [ProtoContract]
    [Obsolete]
    public class ErpHouseFollowUp
    {
        [ProtoMember(1)]
        public int HouseFollowUpId;
        [ProtoMember(2)]
        public int CompanyId;
        [ProtoMember(3)]
        public int StoreId;
        [ProtoMember(4)]
        public int HouseId;
        [ProtoMember(5)]
        public int UserId;
        [ProtoMember(6)]
        public string Type;
        [ProtoMember(7)]
        public string Content;
        [ProtoMember(8)]
        public DateTime Time;
        [ProtoMember(9)]
        public ErpHouseFollowUpHouseData HouseData;

        /// <summary>
        /// Every field keeps its default here; protobuf-net uses a parameterless constructor when
        /// it deserializes.
        /// </summary>
        public ErpHouseFollowUp()
        {
        }

        public ErpHouseFollowUp(int companyId, int storeId, int houseId, int userId)
        {
            this.CompanyId = companyId;
            this.StoreId = storeId;
            this.HouseId = houseId;
            this.UserId = userId;
            this.Type = string.Empty;
            this.Content = string.Empty;
            // DateTime.Now records local time, not UTC.
            this.Time = DateTime.Now;
        }

        public bool IsValid
        {
            get
            {
                return this.CompanyId > 0 && this.StoreId > 0 && this.HouseId > 0 && this.UserId > 0 && !string.IsNullOrEmpty(this.Type) && !string.IsNullOrEmpty(this.Content);
            }
        }

        /// <summary>
        /// Ids are read through ToString and int.Parse, so a DBNull or non-numeric id column throws
        /// FormatException. Convert.ToDateTime throws InvalidCastException when Time is DBNull. A
        /// column missing from the row throws ArgumentException.
        /// </summary>
        public static ErpHouseFollowUp Create(DataRow dr)
        {
            ErpHouseFollowUp value = new ErpHouseFollowUp();
            value.HouseFollowUpId = int.Parse(dr["HouseFollowUpId"].ToString());
            value.CompanyId = int.Parse(dr["CompanyId"].ToString());
            value.HouseId = int.Parse(dr["HouseId"].ToString());
            value.UserId = int.Parse(dr["UserId"].ToString());
            value.Type = dr["Type"].ToString();
            value.Content = dr["Content"].ToString();
            value.Time = Convert.ToDateTime(dr["Time"]);
            return value;
        }

        /// <summary>
        /// This is a public static list of the eight follow-up type labels, shared across the
        /// process, so any change a caller makes is seen by every other user.
        /// </summary>
        public static List<string> TypeList = new List<string>() { "查看电话", "电话沟通", "实勘看房", "预约看房", "带客户看房", "店面约谈", "其他", "成交" };
    }
}
