/*
 * Carries one delivery of a reminder to a target user. It also converts between a reminder id and
 * its display number, "RR" followed by the zero-padded id. CreateDateKey packs a date into a
 * sortable integer for DateKey. Create reads every column through ConvertUtils.To, and the target
 * user comes from a column named "Target".
 */
using System;
using Partner.Common;
using HouseClient.WebInfoExtracter;

namespace Evsaria.House.Erp.Common.Entity.Remind
{
    public class RemindRecord
    {

        public int CompanyId;
        public int RemindId;
        public int TargetUserId;
        public int RecordId;
        /// <summary>
        /// yyyymmdd
        /// </summary>
        public int DateKey;
        public string Content;
        public RemindConfirmStateEnum ConfirmState;
        public DateTime RemindTime;
        public DateTime ConfirmTime;
        public DateTime AddTime;

        /// <summary>
        /// 返回提醒内容的SysNO(提醒本身)
        /// </summary>
        public string SysNO
        {
            get { return CreateSysNO(RemindId); 
            }
        }


        /// <summary>
        /// 根椐提醒id创建提醒系统编号
        /// </summary>
        /// <param name="hkeyId"></param>
        /// <returns></returns>
        public static string CreateSysNO(int hkeyId)
        {
            // Example: id 42 gives "RR000042". Padding only adds digits, so 1234567 gives
            // "RR1234567".
            return "RR" + hkeyId.ToString().PadLeft(6, '0');
        }

        /// <summary>
        /// 根椐提醒的系统编号得到id
        /// </summary>
        /// <param name="sysNO"></param>
        /// <returns></returns>
        public static int ConvertToId(string sysNO)
        {
            // Every "RR" in the text is removed and the rest is parsed, so "RR000042" gives 42.
            // Text left over that is not an integer makes int.Parse throw. -1 marks input without
            // the marker.
            if (FFHelper.ContainsString(sysNO, "RR"))
            {
                return int.Parse(sysNO.Replace("RR", ""));
            }
            else return -1;
        }

        public static int CreateDateKey(DateTime dateTime)
        {
            // Year Y, month M and day D give Y*10000 + M*100 + D, so the keys sort in date order.
            return int.Parse(dateTime.ToString("yyyyMMdd"));
        }

        public static RemindRecord Create(DataReaderSimple dr)
        {
            RemindRecord rr=new RemindRecord();
            rr.CompanyId = ConvertUtils.To<int>(dr["CompanyId"]);
            rr.RemindId = ConvertUtils.To<int>(dr["RemindId"]);
            // The source column is "Target", not "TargetUserId".
            rr.TargetUserId = ConvertUtils.To<int>(dr["Target"]);
            rr.RecordId = ConvertUtils.To<int>(dr["RecordId"]);
            rr.DateKey = ConvertUtils.To<int>(dr["DateKey"]);
            rr.Content = ConvertUtils.To<string>(dr["Content"]);
            rr.ConfirmState = ConvertUtils.To<RemindConfirmStateEnum>(dr["ConfirmState"]);
            rr.RemindTime = ConvertUtils.To<DateTime>(dr["RemindTime"]);
            rr.ConfirmTime = ConvertUtils.To<DateTime>(dr["ConfirmTime"]);
            rr.AddTime = ConvertUtils.To<DateTime>(dr["AddTime"]);

            return rr;
        }



        public RemindRecord() { }
    }
}
