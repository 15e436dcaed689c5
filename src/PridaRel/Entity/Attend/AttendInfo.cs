/*
 * Holds one company attendance rule: user ids, clock-in Wi-Fi entries and places with the client
 * types allowed for each, working weekdays, two shifts of start and end times with clock-in flags,
 * minute tolerances, a holiday flag, and extra must-work and no-work days. Create fills an
 * instance from a DataReaderSimple row, where each list is stored as one text column. Each list
 * has a _Set method that splits that text on ';' and a _GetString method that joins the list's
 * ToStringList output with ';'. The constructor starts every list empty, so the _Contains and
 * _GetString methods work before any _Set call, and SysNO with the static CreateSysNO and
 * ConvertToHKeyId maps AttendId to and from an "AT" code.
 */
using Evsaria.House.Erp.Common;
using HouseClient.WebInfoExtracter;
using Partner.Common;
using System;
using System.Collections.Generic;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 考勤
    /// </summary>
    public class AttendInfo
    {
        /// <summary>
        /// 公司Id
        /// </summary>
        public int CompanyId;
        /// <summary>
        /// 考情Id
        /// </summary>
        public int AttendId;
        /// <summary>
        /// 考勤名称
        /// </summary>
        public string AttendName;

        /// <summary>
        /// 参考考勤userId列表
        /// </summary>
        public List<int> UserIdList;
        /// <summary>
        /// Replaces UserIdList with values parsed from a ';'-separated string; RemoveEmptyEntries
        /// drops blank segments, so "3;;7;" gives [3, 7] and "" gives an empty list. s must not be
        /// null, because Split is called on it directly; each segment is converted with
        /// To&lt;int&gt;.
        /// </summary>
        public void UserIdList_Set(string s)
        {
            var result = new List<int>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                result.Add(item.To<int>());
            }
            UserIdList = result;
        }
        public string UserIdList_GetString()
        {
            // Depends on UserIdList being non-null, which the constructor and UserIdList_Set both
            // ensure unless the public field is set to null from outside.
            var strListRow = UserIdList.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }

        /// <summary>
        /// 参考考勤WIFI列表
        /// </summary>
        public List<AttendClockInWIFI> ClockInWIFIList;
        /// <summary>
        /// Each ';' segment is a "name,MAC" pair, so "Office,aa-bb;Lab,cc-dd" gives two entries.
        /// Split(',') takes index 0 as Name and index 1 as MAC; a segment with no comma makes index
        /// 1 throw IndexOutOfRangeException, and any text after a second comma is dropped.
        /// </summary>
        public void ClockInWIFIList_Set(string s)
        {
            var result = new List<AttendClockInWIFI>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                result.Add(new AttendClockInWIFI()
                {
                    Name = item.Split(',')[0],
                    MAC = item.Split(',')[1]
                });
            }
            ClockInWIFIList = result;
        }
        public string ClockInWIFIList_GetString()
        {
            // The separator matches the one ClockInWIFIList_Set splits on; the text for each
            // element comes from ToStringList, so whether it comes out as "name,MAC" depends on
            // how AttendClockInWIFI is turned into text.
            var strListRow = ClockInWIFIList.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }
        /// <summary>
        /// ClockInWIFIList的一个元素是否存在
        /// </summary>
        public bool ClockInWIFIList_Contains(AttendClockInWIFI wifi)
        {
            // A linear scan that returns true at the first entry matching on both Name and MAC via
            // EqualsString; an empty list returns false.
            foreach (var item in ClockInWIFIList)
            {
                if (item.Name.EqualsString(wifi.Name)
                    && item.MAC.EqualsString(wifi.MAC))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 考勤WIFI支持的客户端
        /// </summary>
        public List<ClientTypeEnum> ClockInWIFISupportClient;
        /// <summary>
        /// Each segment is converted with To&lt;ClientTypeEnum&gt;; ClockInPlaceSupportClient_Set
        /// uses the same pattern.
        /// </summary>
        public void ClockInWIFISupportClient_Set(string s)
        {
            var result = new List<ClientTypeEnum>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                result.Add(item.To<ClientTypeEnum>());
            }
            ClockInWIFISupportClient = result;
        }
        public string ClockInWIFISupportClient_GetString()
        {
            var strListRow = ClockInWIFISupportClient.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }

        /// <summary>
        /// 参考考勤地点列表
        /// </summary>
        public List<AttendClockInPlace> ClockInPlaceList;
        public void ClockInPlaceList_Set(string s)
        {
            var result = new List<AttendClockInPlace>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                // Each segment is passed whole to AttendClockInPlace.Create, so the inner format
                // of a place is defined there rather than here.
                result.Add(AttendClockInPlace.Create(item));
            }
            ClockInPlaceList = result;
        }
        public string ClockInPlaceList_GetString()
        {
            var strListRow = ClockInPlaceList.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }

        /// <summary>
        /// 考勤位置支持的客户端
        /// </summary>
        public List<ClientTypeEnum> ClockInPlaceSupportClient;
        public void ClockInPlaceSupportClient_Set(string s)
        {
            var result = new List<ClientTypeEnum>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                result.Add(item.To<ClientTypeEnum>());
            }
            ClockInPlaceSupportClient = result;
        }
        public string ClockInPlaceSupportClient_GetString()
        {
            var strListRow = ClockInPlaceSupportClient.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }

        /// <summary>
        /// 参考考勤时间
        /// </summary>
        public List<DayOfWeek> Time_DayOfWeekList;
        /// <summary>
        /// Segments are converted with To&lt;DayOfWeek&gt;, so each must be text that this
        /// converter accepts for the DayOfWeek enum.
        /// </summary>
        public void Time_DayOfWeekList_Set(string s)
        {
            var result = new List<DayOfWeek>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                result.Add(item.To<DayOfWeek>());
            }
            Time_DayOfWeekList = result;
        }
        public string Time_DayOfWeekList_GetString()
        {
            var strListRow = Time_DayOfWeekList.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }
        /// <summary>
        /// Time_DayOfWeekList是否包含
        /// </summary>
        public bool Time_DayOfWeekList_Contains(DayOfWeek dayOfWeek)
        {
            // List.Contains uses enum equality, so the result is true if any stored entry equals
            // dayOfWeek; duplicates make no difference.
            return Time_DayOfWeekList.Contains(dayOfWeek);
        }

        /// <summary>
        /// 参考考勤时间-固定班次-上班时间
        /// </summary>
        public string Time_Shift_1_B_Time;
        /// <summary>
        /// 参考考勤时间-固定班次-上班时间是否需要打卡
        /// </summary>
        public bool Time_Shift_1_B_NeedClockIn;
        /// <summary>
        /// 参考考勤时间-固定班次-下班时间
        /// </summary>
        public string Time_Shift_1_E_Time;
        /// <summary>
        /// 参考考勤时间-固定班次-下班时间是否需要打卡
        /// </summary>
        public bool Time_Shift_1_E_NeedClockIn;

        /// <summary>
        /// 参考考勤时间-自由班次-上班时间
        /// </summary>
        public string Time_Shift_2_B_Time;
        /// <summary>
        /// 参考考勤时间-自由班次-上班时间是否需要打卡
        /// </summary>
        public bool Time_Shift_2_B_NeedClockIn;
        /// <summary>
        /// 参考考勤时间-自由班次-下班时间
        /// </summary>
        public string Time_Shift_2_E_Time;
        /// <summary>
        /// 参考考勤时间-自由班次-下班时间是否需要打卡
        /// </summary>
        public bool Time_Shift_2_E_NeedClockIn;

        /// <summary>
        /// 参考考勤时间-工作时长-加班工作时长起始
        /// </summary>
        public int Time_WorkOverTimeStartMinutes;

        /// <summary>
        /// 提前打卡时间
        /// </summary>
        public int Time_ClockInAdvanceMinutes;
        /// <summary>
        /// 允许迟到时间
        /// </summary>
        public int Time_AllowedLateMinutes;
        
        /// <summary>
        /// 是否允许法定节假日上班
        /// </summary>
        public bool Special_AllowedStatutoryHolidays;
        /// <summary>
        /// Special_MustDayList设置
        /// </summary>
        public void Special_MustDayList_Set(string s)
        {
            // Each segment goes through DateTime.Parse, which uses the current culture and throws
            // FormatException on text it cannot read, so the stored column must be in a format
            // that culture accepts.
            var result = new List<DateTime>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                result.Add(DateTime.Parse(item));
            }
            Special_MustDayList = result;
        }
        public string Special_MustDayList_GetString()
        {
            var strListRow = Special_MustDayList.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }
        /// <summary>
        /// 特别的必须上班日列表是否包含指定的天
        /// </summary>
        public bool Special_MustDayList_Contains(DateTime day)
        {
            // Only the Date parts are compared, so a stored value at 09:00 matches a query for
            // 18:30 on the same day.
            foreach (DateTime item in Special_MustDayList)
            {
                if (item.Date == day.Date)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 特别的必须上班日
        /// </summary>
        public List<DateTime> Special_MustDayList;
        /// <summary>
        /// Special_UnneedDayList设置
        /// </summary>
        public void Special_UnneedDayList_Set(string s)
        {
            // Parses the same way as Special_MustDayList_Set, but fills Special_UnneedDayList.
            var result = new List<DateTime>();
            var array = s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in array)
            {
                result.Add(DateTime.Parse(item));
            }
            Special_UnneedDayList = result;
        }
        public string Special_UnneedDayList_GetString()
        {
            var strListRow = Special_UnneedDayList.ToStringList();
            return string.Join(";", strListRow.ToArray());
        }
        /// <summary>
        /// 特别的不需要上班日列表是否包含指定的天
        /// </summary>
        public bool Special_UnneedDayList_Contains(DateTime day)
        {
            // Uses the same date-only comparison as Special_MustDayList_Contains; the two lists
            // are checked independently, so one day can appear in both.
            foreach (DateTime item in Special_UnneedDayList)
            {
                if (item.Date == day.Date)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 特别的不需要上班日
        /// </summary>
        public List<DateTime> Special_UnneedDayList;


        /// <summary>
        /// 获取本编号
        /// </summary>
        public string SysNO
        {
            // Computed from AttendId on each read; nothing is stored.
            get { return CreateSysNO(AttendId); }
        }
        public static string CreateSysNO(int hkeyId)
        {
            // Pads the id to at least six digits: 42 gives "AT000042", while 1234567 gives
            // "AT1234567" because PadLeft never truncates.
            return "AT" + hkeyId.ToString().PadLeft(6, '0');
        }
        public static int ConvertToHKeyId(string sysNO)
        {
            // Returns -1 when the text does not contain "AT"; otherwise every "AT" is removed and
            // the rest goes to int.Parse, so "AT000042" gives 42, and a non-numeric remainder
            // throws FormatException.
            if (sysNO.ContainsString("AT"))
            {
                return int.Parse(sysNO.Replace("AT", ""));
            }
            return -1;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AttendInfo()
        {
            // Every list starts empty so the _Contains and _GetString methods can run on a new
            // instance without null checks.
            UserIdList = new List<int>();
            ClockInWIFIList = new List<AttendClockInWIFI>();
            ClockInWIFISupportClient = new List<ClientTypeEnum>();
            ClockInPlaceList = new List<AttendClockInPlace>();
            ClockInPlaceSupportClient = new List<ClientTypeEnum>();
            Time_DayOfWeekList = new List<DayOfWeek>();
            Special_MustDayList = new List<DateTime>();
            Special_UnneedDayList = new List<DateTime>();
        }

        /// <summary>
        /// 静态构造
        /// </summary>
        public static AttendInfo Create(DataReaderSimple dr)
        {
            // Columns are read by name; list columns go through their _Set parsers and follow
            // those parsers' rules, such as DateTime.Parse for the two special-day lists.
            var data = new AttendInfo();

            data.CompanyId = dr["CompanyId"].To<int>();
            data.AttendId = dr["AttendId"].To<int>();
            data.AttendName = dr["AttendName"].To<string>();
            data.UserIdList_Set(dr["UserIdList"].To<string>());
            data.ClockInWIFIList_Set(dr["ClockInWIFIList"].To<string>());
            data.ClockInWIFISupportClient_Set(dr["ClockInWIFISupportClient"].To<string>());
            data.ClockInPlaceList_Set(dr["ClockInPlaceList"].To<string>());
            data.ClockInPlaceSupportClient_Set(dr["ClockInPlaceSupportClient"].To<string>());
            data.Time_DayOfWeekList_Set(dr["Time_DayOfWeekList"].To<string>());
            // Shift times are kept as the raw text from the row; GetHouse and GetMinute split such
            // text at ':'.
            data.Time_Shift_1_B_Time = dr["Time_Shift_1_B_Time"].To<string>();
            data.Time_Shift_1_B_NeedClockIn = dr["Time_Shift_1_B_NeedClockIn"].To<bool>();
            data.Time_Shift_1_E_Time = dr["Time_Shift_1_E_Time"].To<string>();
            data.Time_Shift_1_E_NeedClockIn = dr["Time_Shift_1_E_NeedClockIn"].To<bool>();
            data.Time_Shift_2_B_Time = dr["Time_Shift_2_B_Time"].To<string>();
            data.Time_Shift_2_B_NeedClockIn = dr["Time_Shift_2_B_NeedClockIn"].To<bool>();
            data.Time_Shift_2_E_Time = dr["Time_Shift_2_E_Time"].To<string>();
            data.Time_Shift_2_E_NeedClockIn = dr["Time_Shift_2_E_NeedClockIn"].To<bool>();
            data.Time_WorkOverTimeStartMinutes = dr["Time_WorkOverTimeStartMinutes"].To<int>();
            data.Time_ClockInAdvanceMinutes = dr["Time_ClockInAdvanceMinutes"].To<int>();
            data.Time_AllowedLateMinutes = dr["Time_AllowedLateMinutes"].To<int>();
            data.Special_AllowedStatutoryHolidays = dr["Special_AllowedStatutoryHolidays"].To<bool>();
            data.Special_MustDayList_Set(dr["Special_MustDayList"].To<string>());
            data.Special_UnneedDayList_Set(dr["Special_UnneedDayList"].To<string>());

            return data;
        }

        /// <summary>
        /// 从string中拿到小时
        /// </summary>
        public static string GetHouse(string s)
        {
            // Returns the text before the first ':', so "09:30" gives "09"; text with no ':' is
            // returned whole.
            return s.Split(':')[0];
        }
        /// <summary>
        /// 从string中拿到分钟
        /// </summary>
        public static string GetMinute(string s)
        {
            // Returns the text between the first and second ':', so "09:30" and "09:30:15" both
            // give "30"; text with no ':' makes index 1 throw IndexOutOfRangeException.
            return s.Split(':')[1];
        }
    }
}
