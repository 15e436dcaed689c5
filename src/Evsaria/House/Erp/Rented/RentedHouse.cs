/*
 * Protobuf-serializable summary of one house's rental state. The ProtoMember numbers are the wire
 * field numbers, so changing them breaks data already serialized. The two Create overloads read
 * the same five columns, one from a data reader and one from a DataRow. GetList maps each row of a
 * DataTable and also fills CompanyHouseData from the same row. The Create overloads alone leave
 * CompanyHouseData null.
 */
using System.Collections.Generic;
using Partner.Common;
using ProtoBuf;
using System.Data;
using Evsaria.House.Erp.Common;

namespace Evsaria.House.Erp.Rented
{
    /// <summary>
    /// 租赁
    /// </summary>
    [ProtoContract]
    public class RentedHouse
    {
        /// <summary>
        /// 公司id
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;
        /// <summary>
        /// 楼盘id
        /// </summary>
        [ProtoMember(2)]
        public int HouseId;
        /// <summary>
        /// 楼盘的租赁项数量
        /// </summary>
        [ProtoMember(3)]
        public int ItemCount;
        /// <summary>
        /// 是否全部出租（楼盘下所有的租赁项全部出租了）
        /// </summary>
        [ProtoMember(4)]
        public bool IsRentedFull;

        /// <summary>
        /// 楼盘信息
        /// </summary>
        [ProtoMember(5)]
        public CompanyHouseData CompanyHouseData;

        /// <summary>
        /// 房源备注
        /// </summary>
        [ProtoMember(6)]
        public string Remarks;



        public RentedHouse() { }
        public static RentedHouse Create(IDataReader dr)
        {
            RentedHouse o=new RentedHouse();
            // int.Parse needs integer text; a DBNull value becomes an empty string and throws.
            o.CompanyId = int.Parse(dr["CompanyId"].ToString());
            o.HouseId = int.Parse(dr["HouseId"].ToString());
            // bool.Parse accepts only "true" or "false", in any case, so a numeric 0 or 1 in this
            // column throws.
            o.IsRentedFull = bool.Parse(dr["IsRentedFull"].ToString());
            o.Remarks = ConvertUtils.To<string>(dr["Remarks"]);
            o.ItemCount = int.Parse(dr["ItemCount"].ToString());

            return o;
        }

        /// <summary>
        /// Must read the same columns as the data-reader overload above, so that both sources
        /// produce the same object.
        /// </summary>
        public static RentedHouse Create(DataRow dr)
        {
            RentedHouse o = new RentedHouse();
            o.CompanyId = int.Parse(dr["CompanyId"].ToString());
            o.HouseId = int.Parse(dr["HouseId"].ToString());
            o.IsRentedFull = bool.Parse(dr["IsRentedFull"].ToString());
            o.Remarks = ConvertUtils.To<string>(dr["Remarks"]);
            o.ItemCount = int.Parse(dr["ItemCount"].ToString());

            return o;
        }

        public static List<RentedHouse> GetList(DataTable dt)
        {
            List<RentedHouse> list = new List<RentedHouse>();
            // A null table gives an empty list, not null.
            if (dt == null) return list;
            foreach (DataRow dr in dt.Rows)
            {
                RentedHouse rented = Create(dr);
                // The row must also hold the house columns that GetCompanyHouseDataSimple reads.
                rented.CompanyHouseData = CompanyHouseData.GetCompanyHouseDataSimple(dr);
                list.Add(rented);
            }

            return list;
        }


    }
}
