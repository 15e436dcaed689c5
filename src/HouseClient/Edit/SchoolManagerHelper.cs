using System.Collections.Generic;
using System.IO;
using System.Text;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 用户的学区学校：小学存在 school0.txt，中学存在 school1.txt（用户数据目录，每行一所）。
    /// </summary>
    public class SchoolManagerHelper
    {
        private static string GetPath(int type)
        {
            return Path.Combine(CityManager.UserPath, "school" + type.ToString() + ".txt");
        }

        public static List<SchoolInfo> GetSchoolList(int type)
        {
            List<SchoolInfo> list = new List<SchoolInfo>();
            string path = GetPath(type);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    if (line.Trim().Length > 0)
                    {
                        SchoolInfo school = new SchoolInfo();
                        school.Name = line.Trim();
                        school.Type = type;
                        list.Add(school);
                    }
                }
            }
            return list;
        }

        public static void SaveSchoolList(int type, List<SchoolInfo> list)
        {
            List<string> lines = new List<string>(list.Count);
            foreach (SchoolInfo school in list)
            {
                lines.Add(school.Name);
            }
            File.WriteAllLines(GetPath(type), lines.ToArray(), Encoding.UTF8);
        }
    }
}
