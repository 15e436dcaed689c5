using System.Collections.Generic;
using System.IO;
using HouseCommon;
using Partner.Obletix.Task.Common;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集的设置：本客户端的任务池版本类型，用户选择提醒的网站（存于用户目录的 remindsites.txt，每行一个“子站点Key-类型”）。
    /// </summary>
    public static class ExtracterConfig
    {
        public static ObletixVersionTypeEnum ObletixVersionType = ObletixVersionTypeEnum.Type1;

        private static string RemindSitesFile
        {
            get { return Path.Combine(CityManager.UserPath, "remindsites.txt"); }
        }

        /// <summary>
        /// 用户选择提醒的网站，如 58agent-rent。
        /// </summary>
        public static List<string> UserRemindSites
        {
            get
            {
                List<string> list = new List<string>();
                if (File.Exists(RemindSitesFile))
                {
                    foreach (string line in File.ReadAllLines(RemindSitesFile))
                    {
                        if (line.Trim().Length > 0)
                        {
                            list.Add(line.Trim());
                        }
                    }
                }
                return list;
            }
            set
            {
                File.WriteAllLines(RemindSitesFile, value.ToArray());
            }
        }
    }
}
