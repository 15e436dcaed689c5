// Stands for the upgrader (AutoUpdater.exe) that the update server hands out from its download folder
// and the client starts with its own process id when the server has another version: it waits for
// that process to end, records the server's client version as the installed one (MainProgramVersion
// in ClientVersionTemp.config beside it, where the client reads it) and starts HouseClient.exe again.
// It installs no files.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;

namespace AutoUpdater
{
    public class Program
    {
        /// <summary>
        /// AutoUpdater.exe PROCESS_ID
        /// </summary>
        public static void Main(string[] args)
        {
            try
            {
                Process.GetProcessById(int.Parse(args[0])).WaitForExit();
            }
            catch (ArgumentException)
            {
                // the process has ended already
            }
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            string config = Path.Combine(folder, "ClientVersionTemp.config");
            XmlDocument setting = new XmlDocument();
            setting.Load(config);
            XmlDocument server = new XmlDocument();
            using (WebClient client = new WebClient())
            {
                server.LoadXml(client.DownloadString(setting.DocumentElement.GetAttribute("UpgradeServerHost").TrimEnd('/')
                    + "/Handler/UpgradeHandler.ashx?o=getconfig&v=" + setting.DocumentElement.GetAttribute("MainProgramVersion")));
            }
            setting.DocumentElement.SetAttribute("MainProgramVersion", server.DocumentElement["LastVersion"].InnerText);
            setting.Save(config);
            Process.Start(Path.Combine(folder, "HouseClient.exe"));
        }
    }
}
