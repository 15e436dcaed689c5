namespace Evsaria.House.Erp.Rented
{
    /// <summary>
    /// 租赁统计
    /// </summary>
    public class RentedStatistics
    {
        /// <summary>
        /// 公司id
        /// </summary>
        public int CompanyId;

        #region 公司租赁楼盘（楼盘下含租赁项就算）统计
        /// <summary>
        /// 租赁楼盘数量
        /// </summary>
        public int RentedHouse_Count;

        /// <summary>
        /// 已出租楼盘数量（楼盘下的租赁项全部为出租状态算）
        /// </summary>
        public int RentedHouse_FullCount;

        /// <summary>
        /// 未出租楼盘数量（算法：RentedHouse_Count-RentedHouse_FullCount）
        /// </summary>
        public int RentedHouse_UnFullCount { get { return (RentedHouse_Count - RentedHouse_FullCount) >= 0 ? (RentedHouse_Count - RentedHouse_FullCount) : 0; } }
        #endregion

        #region 公司租赁楼盘的租赁项统计
        /// <summary>
        /// 租赁项总数量
        /// </summary>
        public int RentedItem_Count;

        /// <summary>
        /// 出租中的租赁项总数量
        /// </summary>
        public int RentedItem_RentingCount;

        /// <summary>
        /// 未出租的租赁项总数量（算法；RentedItem_Count-RentedItem_RentingCount）
        /// </summary>
        public int RentedItem_UnRentingCount { get { return (RentedItem_Count - RentedItem_RentingCount) >= 0 ? (RentedItem_Count - RentedItem_RentingCount) : 0; } }

        /// <summary>
        /// 今天到期的租赁项总数量
        /// </summary>
        public int RentedItem_ExpireTodayCount;

        /// <summary>
        /// 7天内到期的租赁项总数量
        /// </summary>
        public int RentedItem_ExpireWithInWeekCount;

        #endregion

        #region 公司租赁楼盘的租赁项的收费统计
        /// <summary>
        /// 今天户租赁项的收费到期数量（按店铺的用户号独立计算）
        /// </summary>
        public int Charge_TodayCount;

        /// <summary>
        /// 在7天内需要收费的租赁项总数量（按店铺的用户号独立计算）
        /// </summary>
        public int Charge_WithInWeekCount;


        /// <summary>
        /// 未收费的租赁项总数量（租赁项状态为“已出租”并且当前时间已小于起租时间，也就是说现在还没到用户起租时间（按店铺的用户号独立计算）
        /// </summary>
        public int Charge_UnChargeCount;
        #endregion

    }
}
