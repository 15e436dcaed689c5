/*
 * Holds one reminder: owner company, type, target, time window, content, repeat settings split
 * into year-to-minute parts, advance notice, creator and WeChat-notify flag. Create reads every
 * field from a DataReaderSimple row by column name. The reminder number is the id padded to six
 * digits with an "R" prefix, and ConvertToId turns it back into the id.
 */
using System;
using PridaRel.Common.Data;
using HouseClient.WebInfoExtracter;
using Partner.Common;
using ProtoBuf;

namespace PridaRel.Entity.Remind
{
    /// <summary>
    /// 提醒信息
    /// </summary>
    public class RemindInfo
    {
        public int CompanyId;
        public int RemindId;
        /// <summary>
        /// Defaults to Notify until Create or a caller sets it.
        /// </summary>
        public RemindTypeEnum RemindType = RemindTypeEnum.Notify;
        public string Target;
        public DateTime BeginTime;
        public DateTime EndTime;
        public string Content;
        public RemindRepeatTypeEnum RepeatType;
        /// <summary>
        /// R_Year through R_Minute hold the schedule parts read alongside RepeatType.
        /// </summary>
        public int R_Year;
        public int R_Month;
        public int R_Week;
        public int R_Day;
        public int R_Hour;
        public int R_Minute;
        public int AdvanceMinute;
        public int CreateUserId;
        public DateTime AddTime;
        public DateTime LastCreateRecordTime;
        public bool NotifyWX;

        /// <summary>
        /// 提醒编号
        /// </summary>
        public string SysNO
        {
            get
            {
                return CreateSysNO(this.RemindId);
            }
        }

        /// <summary>
        /// 生成提醒编号
        /// </summary>
        /// <param name="hkeyId"></param>
        /// <returns></returns>
        public static string CreateSysNO(int hkeyId)
        {
            // 7 gives "R000007". Ids longer than six digits are kept in full, not cut.
            return "R" + hkeyId.ToString().PadLeft(6, '0');
        }

        /// <summary>
        /// 由提醒编号取Id
        /// </summary>
        public static int ConvertToId(string sysNO)
        {
            // Input without an "R" returns -1. Otherwise every "R" is removed and int.Parse runs,
            // which throws when the rest isn't an integer. "R000007" gives 7.
            if (sysNO.ContainsString("R"))
            {
                int intResult = int.Parse(sysNO.Replace("R", ""));
                return intResult;
            }
            else
                return -1;
        }

        /// <summary>
        /// 由数据读取器创建
        /// </summary>
        public static RemindInfo Create(DataReaderSimple dr)
        {
            RemindInfo info = new RemindInfo();
            // Every field declared above is filled from the column of the same name through the
            // To<T> extension.
            info.CompanyId = dr["CompanyId"].To<int>();
            info.RemindId = dr["RemindId"].To<int>();
            info.RemindType = dr["RemindType"].To<RemindTypeEnum>();
            info.Target = dr["Target"].To<string>();
            info.BeginTime = dr["BeginTime"].To<DateTime>();
            info.EndTime = dr["EndTime"].To<DateTime>();
            info.RepeatType = dr["RepeatType"].To<RemindRepeatTypeEnum>();
            info.AdvanceMinute = dr["AdvanceMinute"].To<int>();
            info.Content = dr["Content"].To<string>();
            info.R_Year = dr["R_Year"].To<int>();
            info.R_Month = dr["R_Month"].To<int>();
            info.R_Week = dr["R_Week"].To<int>();
            info.R_Day = dr["R_Day"].To<int>();
            info.R_Hour = dr["R_Hour"].To<int>();
            info.R_Minute = dr["R_Minute"].To<int>();
            info.CreateUserId = dr["CreateUserId"].To<int>();
            info.AddTime = dr["AddTime"].To<DateTime>();
            info.LastCreateRecordTime = dr["LastCreateRecordTime"].To<DateTime>();
            info.NotifyWX = dr["NotifyWX"].To<bool>();

            return info;
        }
    }
}
