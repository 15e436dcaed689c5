/*
 * Chooses the browser type for two pages and whether view forms use IE, once per process, in the
 * static constructor. If Site.xml exists in the city data folder, attributes on its /Sites root
 * set the values. Otherwise both pages switch to Chrome33359 when a supported Chrome is reported,
 * and the IE defaults stay in place if it is not.
 */
using System.IO;
using System.Xml;
using HouseCommon;

namespace HouseClient.WebInfoExtracter
{
    public class TempConfig
    {
        public static BrowserType TC58ListBrowserType = BrowserType.IE;
        public static BrowserType AnjukeViewBrowserType = BrowserType.IE;
        public static bool ViewFormUseIE = false;

        static TempConfig()
        {
            string path = Path.Combine(CityManager.ZalvavanPath, "Site.xml");

            if (File.Exists(path))
            {
                string xml = File.ReadAllText(path);

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                XmlNode sites = doc.SelectSingleNode("/Sites");

                TC58ListBrowserType = ParseBrowserType(GetAttribute(sites, "tc58ListBrowserType"));
                AnjukeViewBrowserType = ParseBrowserType(GetAttribute(sites, "anjukeViewBrowserType"));
                // Only a value that EqualsString matches to "1" turns this on. A missing attribute
                // reads as "" and gives false.
                ViewFormUseIE = FFHelper.EqualsString(GetAttribute(sites, "ViewFormUseIE"), "1");
            }
            else
            {
                if (IsChromeInstalled())
                {
                    TC58ListBrowserType = BrowserType.Chrome33359;
                    AnjukeViewBrowserType = BrowserType.Chrome33359;
                }
            }
        }

        private static string GetAttribute(XmlNode node, string name)
        {
            return node.Attributes[name] == null ? "" : node.Attributes[name].Value;
        }

        private static bool IsChromeInstalled()
        {
            return DddWebbrowserManager.ChromeVersion == ChromeVersionEnum.Chrome33359
                || DddWebbrowserManager.ChromeVersion == ChromeVersionEnum.Chrome;
        }

        /// <summary>
        /// Both "chrome" and "chrome33359" map to Chrome33359. An empty or missing value falls back
        /// to Chrome when it is installed, and any other text gives IE.
        /// </summary>
        private static BrowserType ParseBrowserType(string value)
        {
            if (FFHelper.EqualsString(value, "chrome33359"))
                return BrowserType.Chrome33359;
            if (FFHelper.EqualsString(value, "chrome"))
                return BrowserType.Chrome33359;
            if (FFHelper.EqualsString(value, "ie"))
                return BrowserType.IE;
            if (string.IsNullOrEmpty(value))
                return IsChromeInstalled() ? BrowserType.Chrome33359 : BrowserType.IE;
            return BrowserType.IE;
        }
    }
}
