/*
 * Holds the server's detailed and short jump information. Create seeds the short part's three
 * version strings with the current time.
 */
using System;

namespace PridaRel.Entity.Jump
{
    /// <summary>
    /// 服务器通知的转向信
    /// </summary>
    public class JumpInfo
    {
        /// <summary>
        /// 详细
        /// </summary>
        public JC C;
        /// <summary>
        /// 简短
        /// </summary>
        public JU U;

        /// <summary>
        /// Starts each version from the local clock, so the first IsDiff comparison against a
        /// server value reports a difference unless the strings match exactly.
        /// </summary>
        public static JumpInfo Crate()
        {
            var ret = new JumpInfo();
            ret.C = new JC();
            ret.U = new JU();
            ret.U.RemindV = CreateNewV();
            ret.U.TaskV = CreateNewV();
            ret.U.AttendV = CreateNewV();
            return ret;
        }

        public static string CreateNewV()
        {
            return CreateNewV(DateTime.Now);
        }

        public static string CreateNewV(DateTime time)
        {
            // Uses 24-hour time to the second, so two versions made within the same second are
            // equal strings.
            return time.ToString("yyyy.MM.dd HH:mm:ss");
        }

    }
}
