/*
 * Holds one attendance clock-in repair request and its review state, filled from a data reader by
 * Create. The affected shifts are kept as a list parsed from and rendered back to a ';'-separated
 * string, and the repair id maps to and from an "AR"-prefixed system number.
 */
using System;
using System.Collections.Generic;
using Partner.Common;
using HouseClient.WebInfoExtracter;
using PridaRel.Common.Utility;
using Evsaria.House.Erp.Common;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 考勤补签卡
    /// </summary>
    public class AttendClockInRepair
    {
        public int CompanyId;
        public int UserId;
        public int RepairId;
        public int AttendId;
        public DateTime ClockInRecordId;
        /// <summary>
        /// Never null after construction or Create; ShiftId_Set replaces the whole list.
        /// </summary>
        public List<AttendClockInShiftId> ShiftIdList;
        public string Explain;
        public AttendShiftStateEnum State;
        public int CheckUserId;
        public DateTime CheckTime;
        public DateTime AddTime;

        /// <summary>
        /// 班次Id设置
        /// </summary>
        /// <param name="s">班次;班次;班次</param>
        public void ShiftId_Set(string s)
        {
            List<AttendClockInShiftId> list = new List<AttendClockInShiftId>();
            // Empty segments are dropped, so "a;;b;" gives two entries and an empty string gives
            // an empty list.
            string[] ss_1 = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string tmp in ss_1)
            {
                list.Add(new AttendClockInShiftId(tmp));
            }
            this.ShiftIdList = list;
        }
        /// <summary>
        /// 得到获取班次文本
        /// </summary>
        /// <returns></returns>
        public string ShiftId_GetString()
        {
            List<string> list = new List<string>();
            foreach (AttendClockInShiftId tmp in this.ShiftIdList)
            {
                list.Add(tmp.Shift);
            }
            // Produces the ';'-separated form that ShiftId_Set reads; an empty list gives an empty
            // string.
            return string.Join(";", list.ToArray());
        }
        /// <summary>
        /// 系统编号
        /// </summary>
        public string SysNO
        {
            get
            {
                return CreateSysNO(this.RepairId);
            }
        }
        /// <summary>
        /// 创建系统编号
        /// </summary>
        /// <param name="hkeyId"></param>
        /// <returns></returns>
        public static string CreateSysNO(int hkeyId)
        {
            // Pads to at least six digits without truncating: 42 gives "AR000042", 1234567 gives
            // "AR1234567".
            return string.Concat("AR", hkeyId.ToString().PadLeft(6, '0'));
        }
        /// <summary>
        /// 由系统编号转为Id
        /// </summary>
        /// <param name="sysNO"></param>
        /// <returns></returns>
        public static int ConvertToHKeyId(string sysNO)
        {
            // A string without "AR" returns -1; otherwise every "AR" is removed and the rest must
            // parse as an integer or int.Parse throws, e.g. "AR000042" gives 42.
            if (FFHelper.ContainsString(sysNO, "AR"))
            {
                return int.Parse(sysNO.Replace("AR", ""));
            }
            return -1;
        }
        /// <summary>
        /// New
        /// </summary>
        public AttendClockInRepair()
        {
            this.ShiftIdList = new List<AttendClockInShiftId>();
            // CheckTime starts at DateTimeUtility.MinDateTime rather than default(DateTime); the
            // other DateTime fields keep their defaults until Create fills them.
            this.CheckTime = DateTimeUtility.MinDateTime;
        }
        /// <summary>
        /// 是否包含班次
        /// </summary>
        /// <param name="shiftId"></param>
        /// <returns></returns>
        public bool ContainsShift(string shiftId)
        {
            foreach (AttendClockInShiftId tmp in ShiftIdList)
            {
                // Case-sensitive string equality against each entry's Shift text.
                if (tmp.Shift == shiftId)
                {
                    return true;
                }
            }
            return false;
        }
        public static AttendClockInRepair Create(DataReaderSimple dr)
        {
            AttendClockInRepair info = new AttendClockInRepair();
            info.CompanyId = ConvertUtils.To<Int32>(dr["CompanyId"]);
            info.UserId = ConvertUtils.To<Int32>(dr["UserId"]);
            info.RepairId = ConvertUtils.To<Int32>(dr["RepairId"]);
            info.AttendId = ConvertUtils.To<Int32>(dr["AttendId"]);
            info.ClockInRecordId = ConvertUtils.To<DateTime>(dr["ClockInRecordId"]);
            // The stored ';'-separated column is parsed, replacing the empty list set by the
            // constructor.
            info.ShiftId_Set(ConvertUtils.To<string>(dr["ShiftIdList"]));
            info.Explain = ConvertUtils.To<string>(dr["Explain"]);
            info.State = ConvertUtils.To<AttendShiftStateEnum>(dr["State"]);
            info.CheckUserId = ConvertUtils.To<Int32>(dr["CheckUserId"]);
            info.CheckTime = ConvertUtils.To<DateTime>(dr["CheckTime"]);
            info.AddTime = ConvertUtils.To<DateTime>(dr["AddTime"]);
            return info;
        }
    }
}
