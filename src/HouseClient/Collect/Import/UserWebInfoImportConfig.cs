/*
 * Tracks how many listings the user has imported today and keeps that count in an XML file under
 * the user's directory. The static constructor sets a daily limit of 300 and loads the file. Parse
 * carries the stored count over only when the stored date falls on the same calendar day as the
 * server time; otherwise today's count restarts at 0. SaveLastImport writes the current server
 * date and TodayImportCount back, replacing the whole file.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using HouseCommon;

namespace HouseClient.Collect.Import
{
    public class UserWebInfoImportConfig
    {
        public static string UserWebInfoImportConfigFile
        {
            get
            {
                string userWebInfoImportConfigFile = Path.Combine(CityManager.UserPath, "webinfoimportconfig.xml");
                return userWebInfoImportConfigFile;
            }
        }

        private static DateTime _LastImportTime;

        public static int _LastImportCount;

        public static int EveryDayImportCount;

        public static int TodayImportCount;

        static UserWebInfoImportConfig()
        {
            EveryDayImportCount = 300;
            TodayImportCount = 0;
            Parse();
        }

        private static void Parse()
        {
            if (File.Exists(UserWebInfoImportConfigFile))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(UserWebInfoImportConfigFile);

                    // If this node or its value is missing or cannot be parsed, the date falls
                    // back to the server time, which keeps the stored count as today's count.
                    XmlNode lastImportTime = doc.SelectSingleNode("xml/lastImportTime");
                    try
                    {
                        _LastImportTime = DateTime.Parse(lastImportTime.Attributes["value"].Value);
                    }
                    catch
                    {
                        _LastImportTime = HouseGlobal.SrvDateTime;
                    }

                    XmlNode lastImportCount = doc.SelectSingleNode("xml/lastImportCount");
                    // A failure here, or while loading the file, goes to the outer handler, which
                    // resets all counts to zero for today.
                    _LastImportCount = int.Parse(lastImportCount.Attributes["value"].Value);
                }
                catch
                {
                    _LastImportTime = HouseGlobal.SrvDateTime;
                    _LastImportCount = 0;
                    TodayImportCount = 0;
                }
            }
            else
            {
                _LastImportTime = HouseGlobal.SrvDateTime;
                _LastImportCount = 0;
                TodayImportCount = 0;
            }
            // Compares only year, month and day. For example, a stored count of 120 with a date
            // from the previous day gives TodayImportCount 0.
            if (_LastImportTime.Year == HouseGlobal.SrvDateTime.Year && _LastImportTime.Month == HouseGlobal.SrvDateTime.Month && _LastImportTime.Day == HouseGlobal.SrvDateTime.Day)
            {
                TodayImportCount = _LastImportCount;
            }
            else
            {
                TodayImportCount = 0;
            }
        }

        public static string ToXml()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<xml>");
            // Only the date is written, so the reload comparison never depends on the time of day,
            // and DateTime.Parse reads this format back.
            sb.AppendFormat("    <lastImportTime value=\"{0}\" />", HouseGlobal.SrvDateTime.ToString("yyyy-MM-dd"));
            sb.AppendFormat("    <lastImportCount value=\"{0}\" />", TodayImportCount);
            sb.AppendFormat("</xml>");

            return sb.ToString();
        }

        private static void Save()
        {
            string xml = ToXml();
            // FileMode.Create truncates any existing file, so each save replaces the previous
            // contents completely.
            using (FileStream fs = new FileStream(UserWebInfoImportConfigFile, FileMode.Create))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    sw.Write(xml);
                    sw.Flush();
                    sw.Close();

                    fs.Close();
                }
            }
        }

        public static void SaveLastImport()
        {
            Save();
        }
    }
}
