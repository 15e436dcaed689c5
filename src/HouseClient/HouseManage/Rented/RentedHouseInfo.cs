/*
 * Defines the rented-house record exchanged through protobuf, the unit used for a charge
 * reminder's lead time, and a helper that maps each unit to its display text. Records are built
 * from a DataRow: CreateRentedInfo fills the rental fields, and Create also fills HouseDataSimple
 * from house columns in the same row. The reminder methods compare the stored dates with the
 * current clock, and each reports the remaining whole days through an out parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ProtoBuf;
using Att = ProtoBuf.ProtoMemberAttribute;

namespace HouseClient.HouseManage.Rented
{
    public enum AdvanceType : int
    {
        Day = 0,
        Month = 1,
    }

    /// <summary>
    /// Pairs an advance unit with its display text; ToString returns the text, so a WinForms list
    /// control holding these items shows the text.
    /// </summary>
    public class AdvanceTypeItem
    {
        public AdvanceType Type;
        public string Text;

        public AdvanceTypeItem(AdvanceType type, string text)
        {
            Type = type;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class AdvanceTypeHelper
    {
        private static List<AdvanceTypeItem> _List;
        /// <summary>
        /// Builds the shared list once, before first use, in the order Day then Month.
        /// </summary>
        static  AdvanceTypeHelper()
        {
            _List = new List<AdvanceTypeItem>();
            _List.Add(new AdvanceTypeItem(AdvanceType.Day, "天"));
            _List.Add(new AdvanceTypeItem(AdvanceType.Month, "月"));
        }

        public static List<AdvanceTypeItem> GetAll()
        {
            // Returns the shared list itself, so a caller's changes affect every later GetAll and
            // GetItem.
            return _List;
        }

        public static AdvanceTypeItem GetItem(AdvanceType type)
        {
            foreach (AdvanceTypeItem item in _List)
            {
                if (item.Type == type)
                {
                    return item;
                }
            }
            // Reached only for a value not in the list, such as an integer other than 0 or 1 cast
            // to AdvanceType.
            throw new Exception("Unfind type:" + type.ToString());
        }      

    }

    [ProtoContract]
    public class RentedHouseInfo
    {
        [Att(1)] public int UserId = default(int);
        [Att(2)] public int HouseId = default(int);
        [Att(3)] public string RentedGuid;
        [Att(4)] public DateTime RentTime;
        [Att(5)] public DateTime MaturityTime;
        [Att(6)] public int PayCycleOfMonth = default(int);
        /// <summary>
        /// Lead time before a charge date, counted in the unit given by AdvanceType.
        /// </summary>
        [Att(7)] public int Advance = default(int);
        [Att(8)] public AdvanceType AdvanceType = default(AdvanceType);
        [Att(9)] public string Remarks;
        [Att(10)] public DateTime LastRemindTime;
        [Att(11)] public DateTime AddTime;
        [Att(12)] public int RentedId = default(int);

        /// <summary>
        /// Filled only by Create; CreateSimple leaves it null.
        /// </summary>
        [Att(13)] public HouseData HouseDataSimple;

        /// <summary>
        /// Finds the first charge date on or after now by stepping from RentTime in
        /// PayCycleOfMonth-month steps. It moves that date earlier by the advance and returns true
        /// when the result is at most 7 whole days away, with dayCount holding that count; the
        /// count is zero or negative once the reminder date has passed. Example: RentTime Jan 10,
        /// cycle 3 and now Mar 20 give Apr 10; with Advance 5 in days the reminder date is Apr 5,
        /// 16 days away, so the result is false.
        /// </summary>
        public bool IsTimeToRemindOfCharge(out int dayCount)
        {
            dayCount = 0;
            // A zero or negative cycle would never move the date forward, so the loop below could
            // not end.
            if (PayCycleOfMonth < 1)
            {
                return false;
            }
            int i = 0;
            DateTime nextChargeTime = RentTime;
            // The date stays at RentTime when the rental has not started yet.
            while (nextChargeTime < DateTime.Now)
            {
                nextChargeTime = nextChargeTime.AddMonths(PayCycleOfMonth);
                // Caps the walk at 1200 cycles; a RentTime further back than that gives no
                // reminder.
                if (++i > 1200)
                {
                    return false;
                }
            }

            // No charge falls due after the lease ends.
            if (nextChargeTime > MaturityTime)
            {
                return false;
            }
            else
            {
                // An AdvanceType other than Day or Month leaves the date unchanged.
                switch (AdvanceType)
                {
                    case AdvanceType.Day:
                        nextChargeTime = nextChargeTime.AddDays(-Advance);
                        break;
                    case AdvanceType.Month:
                        nextChargeTime = nextChargeTime.AddMonths(-Advance);
                        break;
                }

                TimeSpan ts = nextChargeTime.Subtract(DateTime.Now);
                // Days truncates toward zero, so 7 days 23 hours still counts as 7.
                if (ts.Days <= 7)
                {
                    dayCount = ts.Days;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Compares calendar dates only: round-tripping both values through ToShortDateString drops
        /// the time of day, so maturity tomorrow at any hour gives dayCount 1. A lease already past
        /// maturity also returns true, with a negative dayCount.
        /// </summary>
        public bool IsTimeToRemindOfMaturity(out int dayCount)
        {
            dayCount = 0;
            DateTime dtMaturity = DateTime.Parse(MaturityTime.ToShortDateString());
            TimeSpan ts = dtMaturity.Subtract(DateTime.Parse(DateTime.Now.ToShortDateString()));
            if (ts.Days <= 7)
            {
                dayCount = ts.Days;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares full timestamps, unlike IsTimeToRemindOfMaturity, so this turns true partway
        /// through the maturity day.
        /// </summary>
        public bool IsMaturity
        {
            get
            {
                return DateTime.Now > MaturityTime;
            }
        }

        /// <summary>
        /// Defaults for records not read from a DataRow; CreateRentedInfo overwrites both.
        /// </summary>
        public RentedHouseInfo()
        {
            AdvanceType = AdvanceType.Day;
            AddTime = DateTime.Now;
        }

        /// <summary>
        /// Reads only the rental columns, so the row needs no house columns.
        /// </summary>
        public static RentedHouseInfo CreateSimple(DataRow dr)
        {
            RentedHouseInfo simple = new RentedHouseInfo();
            CreateRentedInfo(dr, ref simple);
            return simple;            
        }

        /// <summary>
        /// Reads rental and house columns from one row, so the row must carry both sets; a missing
        /// column makes the DataRow indexer throw.
        /// </summary>
        public static RentedHouseInfo Create(DataRow dr)
        {
            RentedHouseInfo info = new RentedHouseInfo();
            CreateRentedInfo(dr, ref info);
            CreateHouseInfo(dr, ref info);
            return info;
        }

        /// <summary>
        /// Only sets fields on the passed instance; RentedId is not read here and keeps its prior
        /// value.
        /// </summary>
        public static void CreateRentedInfo(DataRow dr, ref RentedHouseInfo info)
        {
            info.UserId = Convert.ToInt32(dr["UserId"]);
            info.RentedGuid = Convert.ToString(dr["RentedGuid"]);
            info.HouseId = Convert.ToInt32(dr["HouseId"]);
            info.RentTime = HouseDateTime.Parse(Convert.ToDateTime(dr["RentTime"]));
            info.MaturityTime = HouseDateTime.Parse(Convert.ToDateTime(dr["MaturityTime"]));
            info.PayCycleOfMonth = Convert.ToInt32(dr["PayCycleOfMonth"]);
            info.Advance = Convert.ToInt32(dr["Advance"]);
            // Enum.Parse accepts either the name or the numeric text, so a column holding 1 or
            // Month gives Month either way.
            info.AdvanceType = (AdvanceType)Enum.Parse(typeof(AdvanceType), dr["AdvanceType"].ToString());
            // A DBNull here becomes an empty string through ToString, whereas the Convert.ToInt32
            // calls throw on DBNull.
            info.Remarks = dr["Remarks"].ToString();
            info.AddTime = HouseDateTime.Parse(Convert.ToDateTime(dr["AddTime"]));
            info.LastRemindTime = HouseDateTime.Parse(Convert.ToDateTime(dr["LastRemindTime"]));
        }

        private static void CreateHouseInfo(DataRow dr, ref RentedHouseInfo info)
        {
            // Starts from a fresh HouseData, so any earlier house data is discarded.
            info.HouseDataSimple = new HouseData();
            info.HouseDataSimple.DbId = Convert.ToInt32(dr["Id"]);
            info.HouseDataSimple.DataType = (HouseDataType)Convert.ToInt32(dr["DataType"]);
            info.HouseDataSimple.Title = dr["Title"].ToString();
            info.HouseDataSimple.Content = dr["Content"].ToString();
            info.HouseDataSimple.HouseType.RoomCount = Convert.ToInt32(dr["RoomCount"]);
            info.HouseDataSimple.HouseType.OfficeCount = Convert.ToInt32(dr["OfficeCount"]);
            info.HouseDataSimple.HouseType.ToiletCount = Convert.ToInt32(dr["ToiletCount"]);
            info.HouseDataSimple.HouseType.BalconyCount = Convert.ToInt32(dr["BalconyCount"]);
            info.HouseDataSimple.HouseType.CookroomCount = Convert.ToInt32(dr["CookromCount"]);
            info.HouseDataSimple.AreaName = dr["AreaName"].ToString();
            info.HouseDataSimple.CommName = dr["CommName"].ToString();
            info.HouseDataSimple.UserDefineCode = dr["UserDefineCode"].ToString();
            info.HouseDataSimple.Wymc = dr["Wymc"].ToString();
            info.HouseDataSimple.HouseOri = dr["HouseOri"].ToString();
            // TryParse writes 0 into the field when the text does not parse, as with a DBNull,
            // instead of throwing.
            float.TryParse(dr["Price"].ToString(), out info.HouseDataSimple.Price);
            info.HouseDataSimple.HouseAge = Convert.ToInt32(dr["HouseAge"]);
            float.TryParse(dr["BuildArea"].ToString(), out info.HouseDataSimple.BuildArea);
            float.TryParse(dr["UseArea"].ToString(), out info.HouseDataSimple.UseArea);
            info.HouseDataSimple.HouseFloor.ProFloor = Convert.ToInt32(dr["ProFloor"]);
            info.HouseDataSimple.HouseFloor.FloorNum = Convert.ToInt32(dr["FloorNum"]);
            info.HouseDataSimple.FitmentType = dr["FitmentType"].ToString();
            info.HouseDataSimple.Address = dr["Address"].ToString();

        }
    }
}
