/*
 * A per-user, per-day attendance record with four punch slots: begin and end of shift 1 and of
 * shift 2. Its summary flags and RecordState are derived from those slots. Clock-in, repair and
 * leave each work on individual AttendClockInShift slots. Repair and Leave then call
 * ResetRecordState to recompute the flags, while ClockIn does not. The record-level Judge methods
 * combine the matching per-slot checks with OR, except JudgeIsNormal, which needs all four slots.
 * One Create factory builds a fresh record from an AttendInfo schedule for a date, and the other
 * rebuilds one from a stored data row.
 */
using System;
using Partner.Common;
using System.Data.SqlClient;
using Evsaria.House.Erp.Common;

namespace PridaRel.Entity.Attend
{
    public class AttendClockInRecord
    {
        public Int32 CompanyId;
        public Int32 UserId;
        /// <summary>
        /// Create from AttendInfo truncates this with .Date; the data-row factory stores whatever
        /// the column holds.
        /// </summary>
        public DateTime ClockInRecordId; // 打卡记录ID（日期类型且不带时间）
        public Int32 AttendId; // 考勤规则（用外键表示）
        public AttendClockInShift Shift_1_B; // 考勤班次名称 
        public AttendClockInShift Shift_1_E; // 考勤班次名称 
        public AttendClockInShift Shift_2_B; // 考勤班次名称 
        public AttendClockInShift Shift_2_E; // 考勤班次名称 
        public Int32 OvertimeMinutes; // 加班分钟数（为0则是无加班）
	    public AttendClockInRecordStateEnum  RecordState; // 打卡记录状态
        public Boolean IsLate = false; 
        public Boolean IsEarly = false; 
        /// <summary>
        /// IsLack and IsAbsenteeism start true and the other flags false, and Create from
        /// AttendInfo does not touch them. A new record therefore counts as lacking and absent
        /// until ResetRecordState runs.
        /// </summary>
        public Boolean IsLack = true; 
        public Boolean IsRepairAgree = false; 
        public Boolean IsRepairApply = false; 
        public Boolean IsLeaveAgree = false;
        public Boolean IsLeaveApply = false;
        public Boolean IsAbsenteeism = true; 
        /// <summary>
        /// Only the data-row factory sets this; no method here changes it.
        /// </summary>
        public Boolean IsStatistics = false;  

        /// <summary>
        /// Returns t as a count of late begin punches and m as their total minutes. Only begin
        /// punches are checked, and a punch counts here only when the shift judges it late.
        /// </summary>
        public void GetLateDate(out int t, out int m)
        {
            t = 0;
            m = 0;
            // Example: shift 1 begin late by 5 minutes and shift 2 begin late by 12 gives t = 2
            // and m = 17; end punches are ignored.
            if (Shift_1_B.JudgeIsLate())
            {
                t = t + 1;
                m = m + Shift_1_B.LateOrEarlyMinutes;
            }
            if (Shift_2_B.JudgeIsLate())
            {
                t = t + 1;
                m = m + Shift_2_B.LateOrEarlyMinutes;
            }
        }

        /// <summary>
        /// Mirrors GetLateDate for end punches only, but tests State == Early directly instead of
        /// calling JudgeIsEarly. For example, leaving 10 minutes early from shift 1 and on time
        /// from shift 2 gives t = 1 and m = 10.
        /// </summary>
        public void GetEarlyDate(out int t, out int m)
        {
            t = 0;
            m = 0;
            if (Shift_1_E.State == AttendShiftStateEnum.Early)
            {
                t = t + 1;
                m = m + Shift_1_E.LateOrEarlyMinutes;
            }
            if (Shift_2_E.State == AttendShiftStateEnum.Early)
            {
                t = t + 1;
                m = m + Shift_2_E.LateOrEarlyMinutes;
            }
        }

        /// <summary>
        /// Counts lacking slots across all four punches, so the result ranges from 0 to 4.
        /// </summary>
        public Int32 GetLackTimes()
        {
            Int32 nmb = 0;
            if (Shift_1_B.JudgeIsLack())
            {
                nmb++;
            }
            if (Shift_1_E.JudgeIsLack())
            {
                nmb++;
            }
            if (Shift_2_B.JudgeIsLack())
            {
                nmb++;
            }
            if (Shift_2_E.JudgeIsLack())
            {
                nmb++;
            }
            return nmb;
        }

        /// <summary>
        /// Counts slots with a repair application, from 0 to 4; it uses the same per-slot check as
        /// JudgeIsRepairApply.
        /// </summary>
        public Int32 GetRepairTimes()
        {
            Int32 nmb = 0;
            if (Shift_1_B.JudgeIsRepairApply())
            {
                nmb++;
            }
            if (Shift_1_E.JudgeIsRepairApply())
            {
                nmb++;
            }
            if (Shift_2_B.JudgeIsRepairApply())
            {
                nmb++;
            }
            if (Shift_2_E.JudgeIsRepairApply())
            {
                nmb++;
            }
            return nmb;
        }


        #region 补卡

        // 判断是否正常
        public Boolean JudgeIsNormal()
        {
            // Normal requires all four slots to be normal (AND), whereas the late, early and lack
            // checks below need only one slot (OR).
            if (Shift_1_B.JudgeIsNormal()
                && Shift_1_E.JudgeIsNormal()
                && Shift_2_B.JudgeIsNormal()
                && Shift_2_E.JudgeIsNormal())
                return true;
            return false;
        }

        // 判断是否迟到
        public Boolean JudgeIsLate()
        {
            // True if any one slot judges itself late, including end slots, which GetLateDate
            // skips.
            if (Shift_1_B.JudgeIsLate()
                || Shift_1_E.JudgeIsLate()
                || Shift_2_B.JudgeIsLate()
                || Shift_2_E.JudgeIsLate())
                return true;
            return false;
        }

        // 判断是否早退
        public Boolean JudgeIsEarly()
        {
            // Any slot judged early makes the whole day early.
            if (Shift_1_B.JudgeIsEarly()
                || Shift_1_E.JudgeIsEarly()
                || Shift_2_B.JudgeIsEarly()
                || Shift_2_E.JudgeIsEarly())
                return true;
            return false;
        }

        // 判断是否旷工
        public Boolean JudgeIsLack()
        {
            // One lacking slot is enough to mark the day as lacking; ResetRecordState copies this
            // result into IsAbsenteeism.
            if (Shift_1_B.JudgeIsLack()
                || Shift_1_E.JudgeIsLack()
                || Shift_2_B.JudgeIsLack()
                || Shift_2_E.JudgeIsLack())
                return true;
            return false;
        }

        // 判断是否通过补卡
        public Boolean JudgeIsRepairAgree()
        {
            // True once any slot has an approved repair.
            if (Shift_1_B.JudgeIsRepairAgree()
                || Shift_1_E.JudgeIsRepairAgree()
                || Shift_2_B.JudgeIsRepairAgree()
                || Shift_2_E.JudgeIsRepairAgree())
                return true;
            return false;
        }

        // 判断是否申请补卡
        public Boolean JudgeIsRepairApply()
        {
            // True once any slot has a pending or made repair application, as judged by the slot.
            if (Shift_1_B.JudgeIsRepairApply()
                || Shift_1_E.JudgeIsRepairApply()
                || Shift_2_B.JudgeIsRepairApply()
                || Shift_2_E.JudgeIsRepairApply())
                return true;
            return false;
        }

        // 判断是否申请请假
        public Boolean JudgeIsLeaveApply()
        {
            // Any slot with a leave application makes the record count as having one.
            if (Shift_1_B.JudgeIsLeaveApply()
                || Shift_1_E.JudgeIsLeaveApply()
                || Shift_2_B.JudgeIsLeaveApply()
                || Shift_2_E.JudgeIsLeaveApply())
                return true;
            return false;
        }

        // 判断是否请假（isOr为TRUE时或判断，为FALSE时与判断）
        public Boolean JudgeIsLeaveAgree(Boolean isOr)
        {
            // ResetRecordState always passes true, so the stored IsLeaveAgree means at least one
            // slot is on approved leave; false asks whether the whole day is covered.
            if (isOr)
            {
                if (Shift_1_B.JudgeIsLeaveAgree()
                    || Shift_1_E.JudgeIsLeaveAgree()
                    || Shift_2_B.JudgeIsLeaveAgree()
                    || Shift_2_E.JudgeIsLeaveAgree())
                    return true;
            }
            else
            {
                if (Shift_1_B.JudgeIsLeaveAgree()
                    && Shift_1_E.JudgeIsLeaveAgree()
                    && Shift_2_B.JudgeIsLeaveAgree()
                    && Shift_2_E.JudgeIsLeaveAgree())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets one slot's State directly; RealityTime and minutes on that slot stay as they were.
        /// </summary>
        public void Repair(AttendClockInShiftId shiftId, AttendShiftStateEnum state)
        {
            // A temporary shift is built from shiftId only to read its ShiftNO and ShiftBE; the
            // record's own slots are the ones changed.
            var shift = new AttendClockInShift(shiftId);
            if (shift.ShiftId.ShiftNO == 1)
            {
                if (shift.ShiftId.ShiftBE == AttendShiftBEEnum.B)
                {
                    Shift_1_B.State = state;
                }
                else
                {
                    Shift_1_E.State = state;
                }
            }
            else if (shift.ShiftId.ShiftNO == 2)
            {
                // Any ShiftBE other than B is treated as the end slot.
                if (shift.ShiftId.ShiftBE == AttendShiftBEEnum.B)
                {
                    Shift_2_B.State = state;
                }
                else
                {
                    Shift_2_E.State = state;
                }
            }
            // Runs even when ShiftNO is neither 1 nor 2 and no slot was changed, unlike
            // GetAttendClockInShift, which throws in that case.
            ResetRecordState();
        }

        #endregion
       
        #region 请假

        /// <summary>
        /// Applies one leave to this day's slots and reports through the out values how much
        /// lateness, earliness and absenteeism the leave removed, so callers can adjust totals.
        /// </summary>
        public void Leave(AttendLeave leave, out int reduceLateTimes,out int reduceLateMinutes, out int reduceEarlyTimes, out int reduceEarlyMinutes, out bool isAbsenteeismReduce)
        {
            // Zeroed first because the slots add to these values by ref; a record outside the
            // leave range reports all zeros.
            reduceLateTimes = 0;
            reduceLateMinutes = 0;
            reduceEarlyTimes = 0;
            reduceEarlyMinutes = 0;
            isAbsenteeismReduce = false;

            // The record's date is taken at midnight, so the record is in range only when
            // BeginDateTime is at or before that midnight and EndDateTime is at or after it.
            if (ClockInRecordId.Date >= leave.BeginDateTime && ClockInRecordId.Date <= leave.EndDateTime)
            {
                // Each slot adds its own reduction to the shared ref counters, so the totals
                // accumulate over all four slots in this order.
                Shift_1_B.Leave(leave, ref reduceLateTimes, ref reduceLateMinutes, ref reduceEarlyTimes, ref reduceEarlyMinutes);
                Shift_1_E.Leave(leave, ref reduceLateTimes, ref reduceLateMinutes, ref reduceEarlyTimes, ref reduceEarlyMinutes);
                Shift_2_B.Leave(leave, ref reduceLateTimes, ref reduceLateMinutes, ref reduceEarlyTimes, ref reduceEarlyMinutes);
                Shift_2_E.Leave(leave, ref reduceLateTimes, ref reduceLateMinutes, ref reduceEarlyTimes, ref reduceEarlyMinutes);

                // IsAbsenteeism is read before ResetRecordState recomputes it, so the reduction
                // reflects the day's absent state before this leave. It is reported only for an
                // approved leave.
                if (leave.State == AttendShiftStateEnum.Leave_Agree)
                {
                    if (IsAbsenteeism)
                    {
                        isAbsenteeismReduce = true;
                    }
                }
                // 重置记录状态
                ResetRecordState();
            }
        }
     
        #endregion

        #region 打卡

        /// <summary>
        /// Delegates to the chosen slot. The slot writes OvertimeMinutes on this record through the
        /// out argument, and the summary flags are not recomputed here.
        /// </summary>
        public ClockInResultEnum ClockIn(AttendClockInShiftId shiftId, DateTime clockInTime, AttendInfo info)
        {
            ClockInResultEnum res = ClockInResultEnum.ClockIn_None;
            // Throws for a ShiftNO other than 1 or 2.
            AttendClockInShift shift = GetAttendClockInShift(shiftId);
            res = shift.ClockIn(info,clockInTime, out OvertimeMinutes);
            return res;
        }

        /// <summary>
        /// Scans from the shift 2 end back to the shift 1 begin and returns the latest slot that
        /// has a punch.
        /// </summary>
        public DateTime GetListClockInTime()
        {
            if (Shift_2_E.JudgeIsClockIn())
            {
                return Shift_2_E.RealityTime;
            }
            else if (Shift_2_B.JudgeIsClockIn())
            {
                return Shift_2_B.RealityTime;
            }
            else if (Shift_1_E.JudgeIsClockIn())
            {
                return Shift_1_E.RealityTime;
            }
            else if (Shift_1_B.JudgeIsClockIn())
            {
                return Shift_1_B.RealityTime;
            }
            // With no punches at all, the record's date is returned, which is midnight for records
            // made by Create from AttendInfo.
            return this.ClockInRecordId;
        }

        /// <summary>
        /// Maps shift number 1 or 2 and begin/end onto one of the four slot fields; any ShiftBE
        /// other than B means the end slot.
        /// </summary>
        public AttendClockInShift GetAttendClockInShift(AttendClockInShiftId shiftId) 
        {
            if (shiftId.ShiftNO == 1)
            {
                if (shiftId.ShiftBE == AttendShiftBEEnum.B)
                {
                    return Shift_1_B;
                }
                else
                {
                    return Shift_1_E;
                }
            }
            else if (shiftId.ShiftNO == 2)
            {
                if (shiftId.ShiftBE == AttendShiftBEEnum.B)
                {
                    return Shift_2_B;
                }
                else
                {
                    return Shift_2_E;
                }
            }
            // Any other shift number has no slot, so the lookup fails loudly instead of returning
            // null.
            throw new Exception("GetAttendClockInShift");
        }

        /// <summary>
        /// Each slot gets the rule, the whole record and the time, so its answer can depend on the
        /// state of the other slots.
        /// </summary>
        public void JudgeWhetherCanClockIn(AttendInfo info,DateTime time,
            out Boolean b_Shift_1_B, out Boolean b_Shift_1_E, out Boolean b_Shift_2_B, out Boolean b_Shift_2_E)
        {
            b_Shift_1_B = Shift_1_B.JudgeWhetherCanClockIn(info, this, time);
            b_Shift_1_E = Shift_1_E.JudgeWhetherCanClockIn(info, this, time);
            b_Shift_2_B = Shift_2_B.JudgeWhetherCanClockIn(info, this, time);
            b_Shift_2_E = Shift_2_E.JudgeWhetherCanClockIn(info, this, time);
        }

        #endregion

        /// <summary>
        /// Recomputes every summary flag from the four slots; Repair and Leave call it after
        /// changing slots.
        /// </summary>
        private void ResetRecordState()
        {
            IsLate = JudgeIsLate();
            IsEarly = JudgeIsEarly();
            IsLack = JudgeIsLack();
            IsRepairAgree = JudgeIsRepairAgree();
            IsRepairApply = JudgeIsRepairApply();
            IsLeaveAgree = JudgeIsLeaveAgree(true);
            IsLeaveApply = JudgeIsLeaveApply();

            // RecordState only moves to Working when all slots are normal and the day is not Rest;
            // it is never moved away from Working here.
            if (RecordState != AttendClockInRecordStateEnum.Rest)
            {
                if (JudgeIsNormal())
                {
                    RecordState = AttendClockInRecordStateEnum.Working;
                }
            }
            // Absenteeism is defined as the lack flag, so it turns false only when no slot is
            // lacking.
            IsAbsenteeism = IsLack;
        }

        public static AttendClockInRecord Create(AttendInfo attend,int userId,DateTime clockInRecordId)
        {
            // Each AttendTime is made by formatting the date with ToShortDateString, appending the
            // schedule's time text and parsing the result, both in the current culture. For
            // example, a "08:30" shift time becomes that day at 08:30. RealityTime, minutes and
            // State keep their defaults.
            AttendClockInRecord model = new AttendClockInRecord
            {
                CompanyId = attend.CompanyId,
                UserId = userId,
                ClockInRecordId = clockInRecordId.Date,
                AttendId = attend.AttendId,
                Shift_1_B = new AttendClockInShift(AttendClockInShiftId.Shift_1_B) { NeedClockIn = attend.Time_Shift_1_B_NeedClockIn, AttendTime = DateTime.Parse(string.Format("{0} {1}", clockInRecordId.ToShortDateString(), attend.Time_Shift_1_B_Time)) },
                Shift_1_E = new AttendClockInShift(AttendClockInShiftId.Shift_1_E) { NeedClockIn = attend.Time_Shift_1_E_NeedClockIn, AttendTime = DateTime.Parse(string.Format("{0} {1}", clockInRecordId.ToShortDateString(), attend.Time_Shift_1_E_Time)) },
                Shift_2_B = new AttendClockInShift(AttendClockInShiftId.Shift_2_B) { NeedClockIn = attend.Time_Shift_2_B_NeedClockIn, AttendTime = DateTime.Parse(string.Format("{0} {1}", clockInRecordId.ToShortDateString(), attend.Time_Shift_2_B_Time)) },
                Shift_2_E = new AttendClockInShift(AttendClockInShiftId.Shift_2_E) { NeedClockIn = attend.Time_Shift_2_E_NeedClockIn, AttendTime = DateTime.Parse(string.Format("{0} {1}", clockInRecordId.ToShortDateString(), attend.Time_Shift_2_E_Time)) },
                RecordState = AttendClockInRecordStateEnum.Working,
            };
            // The summary flags keep their field defaults, so IsLack and IsAbsenteeism are true on
            // the new record.
            return model;
        }

        public static AttendClockInRecord Create(DataReaderSimple dr)
        {
            // Rebuilds a stored record column by column. LateOrEarlyMinutes comes from a
            // "_LateMinutes" column for begin slots and from an "_EarlyMinutes" column for end
            // slots. The stored summary flags are taken as they are, not recomputed.
            AttendClockInRecord model = new AttendClockInRecord
            {
                CompanyId = Partner.Common.ConvertUtils.To<Int32>(dr["CompanyId"]),
                UserId = Partner.Common.ConvertUtils.To<Int32>(dr["UserId"]),
                ClockInRecordId = Partner.Common.ConvertUtils.To<DateTime>(dr["ClockInRecordId"]),
                AttendId = Partner.Common.ConvertUtils.To<Int32>(dr["AttendId"]),
                Shift_1_B = new AttendClockInShift(AttendClockInShiftId.Shift_1_B)
                {
                    NeedClockIn = Partner.Common.ConvertUtils.To<bool>(dr["Shift_1_B_NeedClockIn"]), 
                    AttendTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_1_B_AttendTime"]),
                    RealityTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_1_B_RealityTime"]), 
                    LateOrEarlyMinutes = Partner.Common.ConvertUtils.To<Int32>(dr["Shift_1_B_LateMinutes"]), 
                    State = Partner.Common.ConvertUtils.To<AttendShiftStateEnum>(dr["Shift_1_B_State"]) 
                },
                Shift_1_E = new AttendClockInShift(AttendClockInShiftId.Shift_1_E)
                {
                    NeedClockIn = Partner.Common.ConvertUtils.To<bool>(dr["Shift_1_E_NeedClockIn"]), 
                    AttendTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_1_E_AttendTime"]),
                    RealityTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_1_E_RealityTime"]), 
                    LateOrEarlyMinutes = Partner.Common.ConvertUtils.To<Int32>(dr["Shift_1_E_EarlyMinutes"]), 
                    State = Partner.Common.ConvertUtils.To<AttendShiftStateEnum>(dr["Shift_1_E_State"]) 
                },
                Shift_2_B= new AttendClockInShift(AttendClockInShiftId.Shift_2_B)
                {
                    NeedClockIn = Partner.Common.ConvertUtils.To<bool>(dr["Shift_2_B_NeedClockIn"]), 
                    AttendTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_2_B_AttendTime"]),
                    RealityTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_2_B_RealityTime"]), 
                    LateOrEarlyMinutes = Partner.Common.ConvertUtils.To<Int32>(dr["Shift_2_B_LateMinutes"]), 
                    State = Partner.Common.ConvertUtils.To<AttendShiftStateEnum>(dr["Shift_2_B_State"])  
                },
                Shift_2_E = new AttendClockInShift(AttendClockInShiftId.Shift_2_E)
                {
                    NeedClockIn = Partner.Common.ConvertUtils.To<bool>(dr["Shift_2_E_NeedClockIn"]), 
                    AttendTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_2_E_AttendTime"]),
                    RealityTime = Partner.Common.ConvertUtils.To<DateTime>(dr["Shift_2_E_RealityTime"]), 
                    LateOrEarlyMinutes = Partner.Common.ConvertUtils.To<Int32>(dr["Shift_2_E_EarlyMinutes"]),
                    State = Partner.Common.ConvertUtils.To<AttendShiftStateEnum>(dr["Shift_2_E_State"])
                },
                OvertimeMinutes = Partner.Common.ConvertUtils.To<Int32>(dr["OvertimeMinutes"]),
                RecordState = Partner.Common.ConvertUtils.To<AttendClockInRecordStateEnum>(dr["RecordState"]),
                IsLate = Partner.Common.ConvertUtils.To<bool>(dr["IsLate"]),
                IsEarly = Partner.Common.ConvertUtils.To<bool>(dr["IsEarly"]),
                IsLack = Partner.Common.ConvertUtils.To<bool>(dr["IsLack"]),
                IsRepairAgree = Partner.Common.ConvertUtils.To<bool>(dr["IsRepairAgree"]),
                IsRepairApply = Partner.Common.ConvertUtils.To<bool>(dr["IsRepairApply"]),
                IsLeaveAgree = Partner.Common.ConvertUtils.To<bool>(dr["IsLeaveAgree"]),
                IsLeaveApply = Partner.Common.ConvertUtils.To<bool>(dr["IsLeaveApply"]),
                IsAbsenteeism = Partner.Common.ConvertUtils.To<bool>(dr["IsAbsenteeism"]),
                IsStatistics = Partner.Common.ConvertUtils.To<bool>(dr["IsStatistics"]),
            };
            // ClockInRecordId is used as stored, without the .Date truncation the other factory
            // applies.
            return model;
        }
    }
}
