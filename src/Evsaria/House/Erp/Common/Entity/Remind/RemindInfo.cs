/*
 * Reminder record holding what to remind, the target, the time window, how it repeats, the R_
 * interval parts and the advance minutes. Create fills an instance from one DataReaderSimple row
 * by converting each same-named column with ConvertUtils.To. CreateSysNO and ConvertToId convert
 * between the integer id and its "R"-prefixed text form, which SysNO exposes.
 */
using System;
using Partner.Common;
using ProtoEntity = global::ProtoBuf.ProtoContractAttribute;
using ProtoMember = global::ProtoBuf.ProtoMemberAttribute;
using ProtoEnum = global::ProtoBuf.ProtoEnumAttribute;
using ProtoIgnore = global::ProtoBuf.ProtoIgnoreAttribute;

namespace Evsaria.House.Erp.Common.Entity.Remind
{
    public class RemindInfo
    {
        public int CompanyId;
        public int RemindId;
        /// <summary>
        /// 提醒关键字
        /// </summary>
        public RemindTypeEnum RemindType = RemindTypeEnum.Notify;
        /// <summary>
        /// //提醒对象ID
        /// </summary>
        public string Target;
        public DateTime BeginTime;
        public DateTime EndTime;
        public string Content;
        /// <summary>
        /// 重复类型
        /// </summary>
        public RemindRepeatTypeEnum RepeatType;

        #region 提醒间隔

        public int R_Year;
        public int R_Month;
        public int R_Week;
        public int R_Day;
        public int R_Hour;
        public int R_Minute;
        #endregion

        #region 提醒
        public int AdvanceMinute;
        #endregion

        public int CreateUserId;
        public DateTime AddTime;
        /// <summary>
        /// 最后生成记录时间
        /// </summary>
        public DateTime LastCreateRecordTime;
        public bool NotifyWX;

        public string SysNO
        {
            get { return CreateSysNO(RemindId); }
        }
        /// <summary>
        /// Prefixes R and left-pads the decimal id to at least six digits, so 42 gives "R000042".
        /// Longer ids stay whole, so 1234567 gives "R1234567".
        /// </summary>
        public static string CreateSysNO(int hkeyId)
        {
            return "R" + hkeyId.ToString().PadLeft(6, '0');
        }
        /// <summary>
        /// Returns -1 when FFHelper.ContainsString finds no R. Otherwise it removes every R and
        /// parses the rest, so "R000042" gives 42. Any other non-digit text left over makes
        /// int.Parse throw.
        /// </summary>
        public static int ConvertToId(string sysNO)
        {
            if (HouseClient.WebInfoExtracter.FFHelper.ContainsString(sysNO, "R"))
            {
                return int.Parse(sysNO.Replace("R", ""));
            }
            return -1;
        }

        /// <summary>
        /// Every field except SysNO is read from a column of the same name; SysNO is computed from
        /// RemindId, so it needs no column.
        /// </summary>
        public static RemindInfo Create(DataReaderSimple dr)
        {
            return new RemindInfo
            {
                CompanyId = ConvertUtils.To<int>(dr["CompanyId"]),
                RemindId = ConvertUtils.To<int>(dr["RemindId"]),
                RemindType = ConvertUtils.To<RemindTypeEnum>(dr["RemindType"]),
                Target = ConvertUtils.To<string>(dr["Target"]),
                BeginTime = ConvertUtils.To<DateTime>(dr["BeginTime"]),
                EndTime = ConvertUtils.To<DateTime>(dr["EndTime"]),
                RepeatType = ConvertUtils.To<RemindRepeatTypeEnum>(dr["RepeatType"]),
                AdvanceMinute = ConvertUtils.To<int>(dr["AdvanceMinute"]),
                Content = ConvertUtils.To<string>(dr["Content"]),
                R_Year = ConvertUtils.To<int>(dr["R_Year"]),
                R_Month = ConvertUtils.To<int>(dr["R_Month"]),
                R_Week = ConvertUtils.To<int>(dr["R_Week"]),
                R_Day = ConvertUtils.To<int>(dr["R_Day"]),
                R_Hour = ConvertUtils.To<int>(dr["R_Hour"]),
                R_Minute = ConvertUtils.To<int>(dr["R_Minute"]),
                CreateUserId = ConvertUtils.To<int>(dr["CreateUserId"]),
                AddTime = ConvertUtils.To<DateTime>(dr["AddTime"]),
                LastCreateRecordTime = ConvertUtils.To<DateTime>(dr["LastCreateRecordTime"]),
                NotifyWX = ConvertUtils.To<bool>(dr["NotifyWX"])
            };
        }

    }
}
