using System.Collections.Generic;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 电话黑名单（存于本地数据库）：号码统一去掉空格和横线。
    /// </summary>
    public static class BlackList
    {
        /// <summary>
        /// 把黑名单中没有整理过的号码（含空格、横线）整理后重新存入。
        /// </summary>
        public static void Sync()
        {
            foreach (string telNO in DataAccess.GetAllBlackList().Keys)
            {
                string clean = Clean(telNO);
                if (clean != telNO)
                {
                    DataAccess.BlackList_Delete(telNO);
                    if (clean.Length > 0)
                    {
                        DataAccess.BlackList_Add(clean);
                    }
                }
            }
        }

        public static void Add(string telNO)
        {
            string clean = Clean(telNO);
            if (clean.Length > 0)
            {
                DataAccess.BlackList_Add(clean);
            }
        }

        public static void AddList(List<string> telNOs)
        {
            foreach (string telNO in telNOs)
            {
                Add(telNO);
            }
        }

        public static void Delete(List<string> telNOs)
        {
            foreach (string telNO in telNOs)
            {
                DataAccess.BlackList_Delete(telNO);
            }
        }

        private static string Clean(string telNO)
        {
            return (telNO ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty).Trim();
        }
    }
}
