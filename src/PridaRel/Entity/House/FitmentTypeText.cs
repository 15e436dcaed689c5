/*
 * Normalizes a free-text fitment description to one of six standard labels by keyword.
 */
using System;

namespace PridaRel.Entity.House
{
    public class FitmentTypeText
    {
        /// <summary>
        /// These are public static fields, not constants, so Adapter returns whatever values they
        /// hold when it is called.
        /// </summary>
        public static string 毛坯 = "毛坯";
        public static string 简装 = "简装";
        public static string 中装 = "中装";
        public static string 精装 = "精装";
        public static string 豪装 = "豪装";
        public static string 办公 = "办公";

        /// <summary>
        /// Checks run in order and the first hit wins, so 中 is tested before 精: "中精装" gives 中装 and
        /// "精装豪华" gives 精装. Null, empty or unmatched text falls back to 中装.
        /// </summary>
        public static string Adapter(string s)
        {
            string r = 中装;
            if (string.IsNullOrEmpty(s))
            {
                r = 中装;
            }
            else if (s.Contains("毛"))
            {
                r = 毛坯;
            }
            else if (s.Contains("普") || s.Contains("简"))
            {
                r = 简装;
            }
            else if (s.Contains("中"))
            {
                r = 中装;
            }
            else if (s.Contains("精"))
            {
                r = 精装;
            }
            else if (s.Contains("豪"))
            {
                r = 豪装;
            }
            else if (s.Contains("办公"))
            {
                r = 办公;
            }
            else
            {
                r = 中装;
            }
            return r;
        }
    }
}
