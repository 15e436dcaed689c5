using System;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 按比例随机选择。
    /// </summary>
    public static class Weights
    {
        private static readonly Random _random = new Random();

        /// <summary>
        /// 以 weight/total 的机会返回 true，如 Hit(1, 2) 为一半的机会。
        /// </summary>
        public static bool Hit(int weight, int total)
        {
            lock (_random)
            {
                return _random.Next(total) < weight;
            }
        }

        /// <summary>
        /// 十次中约有 times 次返回 true。
        /// </summary>
        public static bool HitEveryTenTimes(int times)
        {
            return Hit(times, 10);
        }
    }
}
