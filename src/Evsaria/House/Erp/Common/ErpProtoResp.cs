/*
 * Protobuf-net reply contracts for paged house lists. One carries CompanyHouseData items and the
 * other carries Rented.RentedHouse items. Each reply holds the query's total row count, its page
 * count and the rows of the page returned.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Evsaria.House.Erp.Common {
    /// <summary>
    /// 获取门店房源列表
    /// </summary>
    [ProtoContract]
    public class House_GetList_Resp {
        /// <summary>
        /// 返回当前查询条件下总数据条数，用于分页；当数据为0时这个就是0
        /// </summary>
        [ProtoMember(1)]
        public int DataCount;
        //存储共多少页
        [ProtoMember(2)]
        public int PageCount;
        /// <summary>
        /// 房源数据列表
        /// </summary>
        [ProtoMember(3)]
        public List<CompanyHouseData> DataList;
        /// <summary>
        /// Sets zero counts and an empty, non-null list, so a reply built for an empty result can
        /// be iterated without a null check.
        /// </summary>
        public House_GetList_Resp() {
            this.DataCount = 0;
            this.PageCount = 0;
            this.DataList = new List<CompanyHouseData>();
        }
    }
    /// <summary>
    /// 获取门店房源列表
    /// </summary>
    [ProtoContract]
    public class Rent_House_GetList_Resp {
        /// <summary>
        /// 返回当前查询条件下总数据条数，用于分页；当数据为0时这个就是0
        /// </summary>
        [ProtoMember(1)]
        public int DataCount;
        //存储共多少页
        [ProtoMember(2)]
        public int PageCount;
        /// <summary>
        /// 房源数据列表
        /// </summary>
        [ProtoMember(3)]
        public List<Rented.RentedHouse> DataList;
        /// <summary>
        /// Uses the same defaults as House_GetList_Resp: both counts are zero and the rented-house
        /// list is empty.
        /// </summary>
        public Rent_House_GetList_Resp() {
            this.DataCount = 0;
            this.PageCount = 0;
            this.DataList = new List<Rented.RentedHouse>();
        }
    }
}
