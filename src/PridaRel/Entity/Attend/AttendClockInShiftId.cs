using System;

namespace PridaRel.Entity.Attend
{
    /// <summary>
    /// 班次Id,文本形式为 Shift_班次号_上下班(B/E),如 Shift_1_B
    /// </summary>
    public class AttendClockInShiftId
    {
        public const string Shift_1_B = "Shift_1_B";
        public const string Shift_1_E = "Shift_1_E";
        public const string Shift_2_B = "Shift_2_B";
        public const string Shift_2_E = "Shift_2_E";

        /// <summary>
        /// 班次文本
        /// </summary>
        public string Shift;

        public AttendClockInShiftId(string id)
        {
            this.Shift = id;
        }

        public string ShiftText
        {
            get { return this.Shift; }
        }

        /// <summary>
        /// 班次号(1或2)
        /// </summary>
        public int ShiftNO
        {
            get { return int.Parse(this.Shift.Split('_')[1]); }
        }

        /// <summary>
        /// 上班(B)或下班(E)
        /// </summary>
        public AttendShiftBEEnum ShiftBE
        {
            get { return (AttendShiftBEEnum)Enum.Parse(typeof(AttendShiftBEEnum), this.Shift.Split('_')[2]); }
        }
    }
}
