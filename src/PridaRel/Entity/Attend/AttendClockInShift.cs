/*
 * Models one attendance shift slot, a start (B) or end punch of shift 1 or 2, and decides its
 * state. ClockIn dispatches to ClockIn_B or ClockIn_E, which on acceptance record RealityTime and
 * set State to Normal, Late or Early, filling LateOrEarlyMinutes or overtime from the AttendInfo
 * settings. The Judge methods read State, NeedClockIn and RealityTime back; JudgeWhetherCanClockIn
 * gates a punch before ClockIn is called, and Leave applies a covering leave, copying its state
 * and, when agreed, moving late or early minutes into the caller's counters.
 */
using System;
using Partner.Common;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 班次
    /// </summary>
    public class AttendClockInShift
    {
        //班次Id
        public AttendClockInShiftId ShiftId;
        //当前班次是否需要打卡
        public bool NeedClockIn;
        //打卡时间
        public DateTime AttendTime;
        //打卡记录
        public DateTime RealityTime;
        //迟到or早退分钟数
        public int LateOrEarlyMinutes;
        //当前班次状态
        public AttendShiftStateEnum State = AttendShiftStateEnum.Lack;
        /// <summary>
        /// 是否正常
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsNormal()
        {
            if (NeedClockIn)
            {
                // With a required punch, Lack, Normal, Repair_Agree and Leave_Agree all count as
                // normal, so states such as Late, Early or pending applications make this false; a
                // shift needing no punch is always normal.
                if (this.State == AttendShiftStateEnum.Lack || this.State == AttendShiftStateEnum.Normal || this.State == AttendShiftStateEnum.Repair_Agree || this.State == AttendShiftStateEnum.Leave_Agree)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }
        /// <summary>
        /// 是否迟到
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsLate()
        {
            // Late and early are only reported for shifts that need a punch, whatever State holds.
            if (this.NeedClockIn)
            {
                if (State == AttendShiftStateEnum.Late)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// 是否早退
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsEarly()
        {
            if (this.NeedClockIn)
            {
                if (State == AttendShiftStateEnum.Early)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// 是否缺勤
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsLack()
        {
            if (this.NeedClockIn)
            {
                // A shift is lacking when it needs a punch, has none recorded and has no agreed
                // repair; an agreed leave alone does not clear it.
                if (this.JudgeIsClockIn() || this.State == AttendShiftStateEnum.Repair_Agree)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 是否打卡
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsClockIn()
        {
            // A punch is detected only from RealityTime's time of day: any value at exactly
            // midnight, including default(DateTime) from the parameterless constructor, reads as
            // no punch whatever its date.
            return RealityTime.ToString("HH:mm:ss:ffff") != "00:00:00:0000";
        }
        /// <summary>
        /// 是否审批补卡
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsRepairAgree()
        {
            if (this.State == AttendShiftStateEnum.Repair_Agree)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 是否补卡申请
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsRepairApply()
        {
            if (this.State == AttendShiftStateEnum.Repair_Apply)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 是否请假申请
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsLeaveApply()
        {
            if (this.State == AttendShiftStateEnum.Leave_Apply)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 是否请假审批
        /// </summary>
        /// <returns></returns>
        public bool JudgeIsLeaveAgree()
        {
            if (this.State == AttendShiftStateEnum.Leave_Agree)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 判断请假范围是否包括当前班次
        /// </summary>
        /// <param name="leave"></param>
        /// <returns></returns>
        public bool Included(AttendLeave leave)
        {
            // Both ends are inclusive, so a shift at exactly BeginDateTime or EndDateTime is
            // covered.
            if (AttendTime >= leave.BeginDateTime && AttendTime <= leave.EndDateTime)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断请假结果 
        /// </summary>
        /// <param name="leave"></param>
        public void Leave(AttendLeave leave, ref int reduceLateTimes, ref int reduceLateMinutes, ref int reduceEarlyTimes, ref int reduceEarlyMinutes)
        {
            if (this.Included(leave))
            {
                // Only an agreed leave moves minutes into the counters; any other leave state is
                // still copied onto the shift below.
                if (leave.State == AttendShiftStateEnum.Leave_Agree)
                {
                    if (this.LateOrEarlyMinutes > 0)
                    {
                        // A start punch counts as late, anything else as early: a start shift 12
                        // minutes late adds 1 to reduceLateTimes and 12 to reduceLateMinutes.
                        if (this.ShiftId.ShiftBE == AttendShiftBEEnum.B)
                        {
                            reduceLateTimes = reduceLateTimes + 1;
                            reduceLateMinutes = reduceLateMinutes + this.LateOrEarlyMinutes;
                        }
                        else
                        {
                            reduceEarlyTimes = reduceEarlyTimes + 1;
                            reduceEarlyMinutes = reduceEarlyMinutes + this.LateOrEarlyMinutes;
                        }
                        // Zeroing the minutes keeps a second covering leave from counting the same
                        // minutes again.
                        this.LateOrEarlyMinutes = 0;
                    }
                }
                // The shift takes the leave's state whenever the leave covers it, agreed or not.
                this.State = leave.State;
            }
        }
        /// <summary>
        /// 判断是否可以打卡
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool JudgeWhetherCanClockIn(AttendInfo info, AttendClockInRecord record, DateTime time)
        {
            bool result = false;
            if (this.NeedClockIn)
            {
                // Once punched, only the slot whose text equals Shift_2_E may be punched again;
                // every other slot refuses.
                if (this.JudgeIsClockIn())
                {
                    //当天签退时,只能签过一次退
                    if (this.ShiftId.ShiftText == AttendClockInShiftId.Shift_2_E)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    // If the time from record.GetListClockInTime() is already later than this
                    // slot's AttendTime, the slot is refused.
                    DateTime tempDateTime = record.GetListClockInTime();
                    if (tempDateTime > this.AttendTime)
                    {
                        result = false;
                    }
                    else
                    {
                        // Start punches may not come before the advance window: AttendTime 09:00
                        // with 30 advance minutes allows from 08:30; end punches, or a zero
                        // window, allow any time.
                        if (ShiftId.ShiftBE == AttendShiftBEEnum.B && info.Time_ClockInAdvanceMinutes > 0)
                        {
                            if (time >= AttendTime.AddMinutes(-info.Time_ClockInAdvanceMinutes))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            else
            {
                // A slot needing no punch can never be punched.
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 打卡
        /// </summary>
        /// <param name="info"></param>
        /// <param name="clockInTime"></param>
        ///<param name="overtimeMinutes"></param>
        /// <returns></returns>
        public ClockInResultEnum ClockIn(AttendInfo info, DateTime clockInTime, out int overtimeMinutes)
        {
            // Set first so it is zero on every path that skips ClockIn_E.
            overtimeMinutes = 0;
            ClockInResultEnum result = ClockInResultEnum.ClockIn_OK;
            // Only ShiftNO 1 and 2 are handled; any other number returns ClockIn_OK without
            // touching State or RealityTime.
            if (this.ShiftId.ShiftNO == 1)
            {
                if (this.ShiftId.ShiftBE == AttendShiftBEEnum.B)
                {
                    result = this.ClockIn_B(info, clockInTime);
                }
                else
                {
                    result = this.ClockIn_E(info, clockInTime,out overtimeMinutes);
                }
            }
            else if (this.ShiftId.ShiftNO == 2)
            {
                if (this.ShiftId.ShiftBE == AttendShiftBEEnum.B)
                {
                    result = this.ClockIn_B(info, clockInTime);
                }
                else
                {
                    result = this.ClockIn_E(info, clockInTime, out overtimeMinutes);
                }
            }
            return result;
        }
        /// <summary>
        /// 上班卡
        /// </summary>
        /// <param name="info"></param>
        /// <param name="clockInTime"></param>
        /// <returns></returns>
        private ClockInResultEnum ClockIn_B(AttendInfo info, DateTime clockInTime)
        {
            ClockInResultEnum result = ClockInResultEnum.ClockIn_OK;
            // An existing punch is kept: the slot returns ClockIn_已有打卡记录 and nothing changes.
            if (this.JudgeIsClockIn())
                result = ClockInResultEnum.ClockIn_已有打卡记录;
            else
            {
                if (clockInTime <= this.AttendTime)
                {
                    //签卡时间小于要签时间
                    if (info.Time_ClockInAdvanceMinutes > 0)
                    {
                        DateTime advanceTime = this.AttendTime.AddMinutes(-info.Time_ClockInAdvanceMinutes);
                        // Too early returns ClockIn_未到打卡时间 before RealityTime is set, so the slot
                        // stays unpunched and can be tried again.
                        if (clockInTime >= advanceTime)
                        {
                            this.State = AttendShiftStateEnum.Normal;
                        }
                        else
                        {
                            result = ClockInResultEnum.ClockIn_未到打卡时间;
                            return result;
                        }
                    }
                    else
                    {
                        this.State = AttendShiftStateEnum.Normal;
                    }
                }
                else
                {
                    // Within the grace period the punch is Normal; past it, lateness counts from
                    // AttendTime itself, not from the grace end: against 09:00 with 5 grace
                    // minutes, 09:04 is Normal and 09:12 is Late with 12 minutes.
                    if (info.Time_AllowedLateMinutes > 0)
                    {
                       DateTime advanceTime= this.AttendTime.AddMinutes(info.Time_AllowedLateMinutes);
                        if(clockInTime<=advanceTime)
                        {
                            this.State = AttendShiftStateEnum.Normal;
                        }
                        else
                        {
                            TimeSpan ts = clockInTime.Subtract(this.AttendTime);
                            // The cast drops partial minutes, so 12 minutes 50 seconds late
                            // records 12.
                            LateOrEarlyMinutes = Math.Abs((int)ts.TotalMinutes);
                            this.State = AttendShiftStateEnum.Late;
                        }
                    }
                    else
                    {
                        TimeSpan ts = clockInTime.Subtract(this.AttendTime);
                        LateOrEarlyMinutes = Math.Abs((int)ts.TotalMinutes);
                        this.State = AttendShiftStateEnum.Late;
                    }
                }
                // RealityTime is stored on every accepted path, and JudgeIsClockIn later reads it.
                this.RealityTime = clockInTime;
            }
            return result;
        }
        private ClockInResultEnum ClockIn_E(AttendInfo info, DateTime clockInTime, out int overtimeMinutes)
        {
            overtimeMinutes = 0;
            ClockInResultEnum result = ClockInResultEnum.ClockIn_OK;
            if (this.JudgeIsClockIn())
                result = ClockInResultEnum.ClockIn_已有打卡记录;
            else
            {
                // A punch at or after AttendTime is Normal; an earlier one is Early with the gap
                // in LateOrEarlyMinutes, e.g. 17:45 against 18:00 records 15.
                if (clockInTime >= this.AttendTime)
                {
                    //比正常下班时间还晚
                    this.State = AttendShiftStateEnum.Normal;
                    // Overtime is computed only for the end punch of shift number 2.
                    if (this.ShiftId.ShiftNO == 2)
                    {
                        //计算加班时间
                        TimeSpan ts = this.AttendTime.Subtract(clockInTime);
                        overtimeMinutes = Math.Abs((int)ts.TotalMinutes);
                        // Only minutes beyond Time_WorkOverTimeStartMinutes count: leaving at
                        // 19:10 against 18:00 with a 30-minute threshold gives 70 - 30 = 40, and
                        // 30 minutes or less gives 0.
                        if (overtimeMinutes > info.Time_WorkOverTimeStartMinutes)
                        {
                            overtimeMinutes = Math.Abs(overtimeMinutes - info.Time_WorkOverTimeStartMinutes);
                        }
                        else
                        {
                            overtimeMinutes = 0;
                        }
                    }
                }
                else
                {
                    //计算提前下班时间
                    TimeSpan ts = this.AttendTime.Subtract(clockInTime);
                    this.LateOrEarlyMinutes = Math.Abs((int)ts.TotalMinutes);
                    this.State = AttendShiftStateEnum.Early;
                }
                this.RealityTime = clockInTime;
            }
            return result;
        }
        /// <summary>
        /// ctor
        /// </summary>
        public AttendClockInShift()
        { }
        /// <summary>
        /// Both id-based constructors start RealityTime at ConvertUtils.MinDateTime; the
        /// parameterless one leaves ShiftId null and RealityTime at default(DateTime).
        /// </summary>
        public AttendClockInShift(string id)
        {
            this.ShiftId = new AttendClockInShiftId(id);
            this.RealityTime = ConvertUtils.MinDateTime;
        }
        public AttendClockInShift(AttendClockInShiftId id)
        {
            this.ShiftId = id;
            this.RealityTime = ConvertUtils.MinDateTime;
        }
    }
}
