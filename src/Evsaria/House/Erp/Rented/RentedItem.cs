/*
 * Models one rental item of a house (its tenant, rent, deposit and payment cycle) and computes the
 * dates on which rent falls due. CreatPayTimeList builds the due dates by stepping from the start
 * time in whole payment cycles until the end time. TryGetNextPayTime and GetNextPayTime pick the
 * first of those dates on or after today, and CreatItemPayList turns a date list into numbered
 * RentedItemCharge rows for the item. Create fills an item from a database row.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Evsaria.House.Erp.Rented
{
    public class RentedItem
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyId;
        /// <summary>
        /// 房源ID
        /// </summary>
        public int HouseId;
        /// <summary>
        /// 条目ID
        /// </summary>
        public int ItemId;
        /// <summary>
        /// 代理用户ID
        /// </summary>
        public int AgentUserId;
        /// <summary>
        /// 条目名字
        /// </summary>
        public string ItemName;
        /// <summary>
        /// 租金
        /// </summary>
        public int RentPrice;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime;
        /// <summary>
        /// 租期
        /// </summary>
        public int RentMonths;
        /// <summary>
        /// 付款周期
        /// </summary>
        public int PayCycleOfMonth;
        /// <summary>
        /// 名义次数
        /// </summary>
        public int ChargeCount;
        /// <summary>
        /// 押金
        /// </summary>
        public int Deposit;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks;
        /// <summary>
        /// 记录时间
        /// </summary>
        public DateTime AddTime;
        /// <summary>
        /// 租客姓名
        /// </summary>
        public string TenantsName;
        /// <summary>
        /// 租客电话
        /// </summary>
        public string TenantsTel;

        ////非数据库字段

        /// <summary>
        /// 付款周期格式化
        /// </summary>
        public string PayCycleOfMonthFormat
        {
            get
            {
                // Computed on every read from PayCycleOfMonth, so it follows any later change to
                // that field; cycles other than 1, 3, 6 and 12 months read as an empty string.
                string result = GetPayCycleOfMonthFormat(this.PayCycleOfMonth);
                return result;
            }
        }

        /// <summary>
        /// 条目缴费计划列表
        /// </summary>
        public List<RentedItemCharge> ItemChargeList;

        // 成员方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public RentedItem()
        {
            this.ItemName = string.Empty;
            this.StartTime =DateTime.Now;
            this.EndTime = DateTime.Now;
            // New items default to a three-month cycle. Numeric fields not set here stay 0, and
            // ItemChargeList stays null until it is assigned.
            this.PayCycleOfMonth = 3;
            this.Remarks = string.Empty;
            this.AddTime = DateTime.Now;
            this.TenantsName = string.Empty;
            this.TenantsTel = string.Empty;
        }

        /// <summary>
        /// 根据数据读取器数据创建一个租客租房条目
        /// </summary>
        /// <param name="dr">读取器对象</param>
        /// <returns>返回租客租房条目</returns>
        public static RentedItem Create(SqlDataReader dr)
        {
            // Columns are read by name and converted through their string form, so every listed
            // column must be present. A NULL value, which prints as an empty string, makes
            // int.Parse or DateTime.Parse throw. ItemChargeList is not filled here.
            return new RentedItem()
            {
                CompanyId = int.Parse(dr["CompanyId"].ToString()),
                HouseId = int.Parse(dr["HouseId"].ToString()),
                ItemId = int.Parse(dr["ItemId"].ToString()),
                AgentUserId = int.Parse(dr["AgentUserId"].ToString()),
                ItemName = dr["ItemName"].ToString(),
                RentPrice = int.Parse(dr["RentPrice"].ToString()),
                StartTime = DateTime.Parse(dr["StartTime"].ToString()),
                EndTime = DateTime.Parse(dr["EndTime"].ToString()),
                RentMonths = int.Parse(dr["RentMonths"].ToString()),
                PayCycleOfMonth = int.Parse(dr["PayCycleOfMonth"].ToString()),
                ChargeCount = int.Parse(dr["ChargeCount"].ToString()),
                Deposit = int.Parse(dr["Deposit"].ToString()),
                Remarks = dr["Remarks"].ToString(),
                AddTime = DateTime.Parse(dr["AddTime"].ToString()),
                TenantsName = dr["TenantsName"].ToString(),
                TenantsTel = dr["TenantsTel"].ToString(),
            };
        }

        /// <summary>
        /// 获取付款周期格式化
        /// </summary>
        /// <param name="payCycleOfMonth">付款周期</param>
        /// <returns>返回付款周期格式化</returns>
        public static string GetPayCycleOfMonthFormat(int payCycleOfMonth)
        {
            string result = string.Empty;
            // Only the four cycle lengths below get a label; any other value, including 0, falls
            // through and returns the empty string set above.
            switch (payCycleOfMonth)
            {
                case 1:
                    result = "月付";
                    break;
                case 3:
                    result = "季付";
                    break;
                case 6:
                    result = "半年付";
                    break;
                case 12:
                    result = "年付";
                    break;
            }
            return result;

        }
        /// <summary>
        /// 获取下次收费时间
        /// </summary>
        /// <param name="startTime">条目开始时间，如果条目是新条目，那么是条目开始时间，如果条目已经收费过了，开始时间要进行修改</param>
        /// <param name="endTime">条目结束时间</param>
        /// <param name="payCycleOfMonth">收费周期，单位月</param>
        /// <returns>返回下次收费时间</returns>
        public static string GetNextPayTime(DateTime startTime, DateTime endTime, int payCycleOfMonth)
        {
            DateTime result = DateTime.MinValue;
            // The next due date is formatted as year.month.day separated by dots; when
            // TryGetNextPayTime finds none, the fixed fallback text below is returned.
            if (TryGetNextPayTime(startTime, endTime, payCycleOfMonth, out result))
            {
                return result.ToString("yyyy.MM.dd");
            }
            return "已截止";
        }

        /// <summary>
        /// 获取下次收费时间
        /// </summary>
        /// <param name="startTime">条目开始时间，如果条目是新条目，那么是条目开始时间，如果条目已经收费过了，开始时间要进行修改</param>
        /// <param name="endTime">条目结束时间</param>
        /// <param name="payCycleOfMonth">收费周期，单位月</param>
        /// <param name="nextPayTime">下次收费时间</param>
        /// <returns>成功获取下次收费时间时返回true，否则返回false</returns>
        public static bool TryGetNextPayTime(DateTime startTime, DateTime endTime, int payCycleOfMonth, out DateTime nextPayTime)
        {
            nextPayTime = DateTime.MinValue;
            // Round-tripping through the short date string keeps only today's date at midnight, so
            // a due date that falls on today still counts as the next one.
            var today = DateTime.Parse(DateTime.Now.ToShortDateString());
            var payTimeList = CreatPayTimeList(startTime, endTime, payCycleOfMonth);
            // With a positive cycle the list is in ascending order, so the first date not before
            // today is the next due date. Example: a 12-month term with a 3-month cycle has due
            // dates at the start and after 3, 6 and 9 months; seven months in, the 9-month date is
            // returned.
            foreach (var payTime in payTimeList)
            {
                if (payTime >= today)
                {
                    nextPayTime = payTime;
                    break;
                }
            }
            // Returns false when the list is empty or every due date is before today, because
            // nextPayTime then still holds MinValue.
            return nextPayTime > DateTime.MinValue;
        }

        /// <summary>
        /// 创建付款时间列表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="payCycleOfMonth">付款周期</param>
        /// <returns>返回时间列表</returns>
        public static List<DateTime> CreatPayTimeList(DateTime startTime, DateTime endTime, int payCycleOfMonth)
        {
            var curTime = startTime;
            List<DateTime> list = new List<DateTime>();
            // The end time is exclusive: a due date equal to endTime is not added, and a start at
            // or after the end gives an empty list.
            while (curTime < endTime)
            {
                // The check runs before each add, so at most 101 dates are returned. A longer span
                // throws here, as does a cycle of 0 or less, which never reaches endTime and would
                // otherwise loop forever.
                if (list.Count > 100)
                {
                    throw new Exception(string.Format("GetPayTimeList.list.count >100,strattime:{0},endtime:{1}", startTime, endTime));
                }
                list.Add(curTime);
                // Each step adds to the previous date, so day clamping carries forward. Starting
                // on day 31 with a 1-month cycle, once a shorter month clamps the day, all later
                // dates stay on that smaller day.
                curTime = curTime.AddMonths(payCycleOfMonth);
            }
            return list;
        }

        /// <summary>
        /// 创建条目付款列表
        /// </summary>
        /// <param name="rentedHouseItem">租客租房条目</param>
        /// <param name="payDateTimeList">款项日期列表</param>
        /// <returns>返回条目付款列表</returns>
        public static List<RentedItemCharge> CreatItemPayList(RentedItem rentedHouseItem, List<DateTime> payDateTimeList)
        {
            List<RentedItemCharge> itemPayList = new List<RentedItemCharge>();
            RentedItemCharge itemPay;
            foreach (var payDateTime in payDateTimeList)
            {
                itemPay = new RentedItemCharge();
                itemPay.CompanyId = rentedHouseItem.CompanyId;
                itemPay.HouseId = rentedHouseItem.HouseId;
                itemPay.ItemId = rentedHouseItem.ItemId;
                // ChargeIndex numbers the charges from 1 in list order; only the key fields and
                // the charge time are copied from the item.
                itemPay.ChargeIndex = itemPayList.Count + 1;
                itemPay.ChargeTime = payDateTime;
                itemPayList.Add(itemPay);
            }
            return itemPayList;
        }
    }
}
