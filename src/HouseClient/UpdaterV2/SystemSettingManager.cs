/*
 * Keeps the installed main-program version, updater version and upgrade server host in an XML file
 * in the program directory, mirrored in one shared SystemSetting object. The static constructor
 * fixes the file path and loads it, first creating a default file if none exists. Each Save method
 * reloads the file, changes one attribute on the root element, rewrites the whole file, and only
 * then updates the in-memory value. Every failure is logged and swallowed, so callers never see an
 * exception, and Setting keeps its old value when a save fails.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using HouseCommon;
using HouseClient.UpdaterV2;

namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 系统程序本地版本号
    /// </summary>
    public class SystemSettingManager
    {
        /// <summary>
        /// 升级版本文件
        /// </summary>
        private static string _ConfigFullName;

        /// <summary>
        /// 系统配置
        /// </summary>
        private static SystemSetting _Setting;

        static SystemSettingManager()
        {
            _ConfigFullName = Path.Combine(HouseAreaManager.GetCurrentPath, "ClientVersionTemp.config");
            TrySetSystemSetting();
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        public static SystemSetting Setting
        {
            get { return _Setting; }
        }

        /// <summary>
        /// 保存自动更新程序版本号
        /// </summary>
        /// <param name="updaterVersion"></param>
        public static void SaveUpdaterVersion(long updaterVersion)
        {
            UpgradeLog.Error("SaveUpdaterVersion: " + updaterVersion);
            try
            {
                XmlDocument xd = new XmlDocument();
                // Turning off the resolver stops Load from fetching DTDs or external entities that
                // the file refers to.
                xd.XmlResolver = null;
                xd.Load(_ConfigFullName);
                // A missing root element leaves both the file and Setting untouched. A missing or
                // malformed file throws in Load and is only logged.
                if (xd.DocumentElement != null)
                {
                    xd.DocumentElement.SetAttribute("UpdaterProgramVersion", updaterVersion.ToString());
                    // The writer truncates the file and rewrites it as indented UTF-8. Setting is
                    // updated inside the using block, only after Save returned without throwing.
                    using (XmlTextWriter writer = new XmlTextWriter(_ConfigFullName, Encoding.UTF8)) //将属性添加到文本，重写保存到源文件中
                    {
                        writer.Formatting = System.Xml.Formatting.Indented;
                        xd.Save(writer);
                        Setting.UpdaterVersion = updaterVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                UpgradeLog.Error("SaveUpdaterVersion", ex);
            }
        }

        /// <summary>
        /// 保存客户端程序版本号
        /// </summary>
        /// <param name="updaterVersion"></param>
        public static void SaveMainProgramVersion(long updaterVersion)
        {
            UpgradeLog.Error("SaveMainProgramVersion: " + updaterVersion);
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.Load(_ConfigFullName);
                if (xd.DocumentElement != null)
                {
                    xd.DocumentElement.SetAttribute("MainProgramVersion", updaterVersion.ToString());
                    using (XmlTextWriter writer = new XmlTextWriter(_ConfigFullName, Encoding.UTF8)) //将属性添加到文本，重写保存到源文件中
                    {
                        writer.Formatting = System.Xml.Formatting.Indented;
                        xd.Save(writer);
                        Setting.ClientVersion = updaterVersion;
                    }
                }
            }
            catch (Exception ex)
            {
                UpgradeLog.Error("SaveMainProgramVersion", ex);
            }
        }

        /// <summary>
        /// 升级服务host
        /// </summary>
        /// <param name="upgradeServerHost"></param>
        public static void SaveUpgradeServerHost(string upgradeServerHost)
        {
            UpgradeLog.Error("SaveUpgradeServerHost: " + upgradeServerHost);
            try
            {
                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.Load(_ConfigFullName);
                if (xd.DocumentElement != null)
                {
                    // A null host throws here on ToString, inside the try, so it is logged and
                    // nothing is written.
                    xd.DocumentElement.SetAttribute("UpgradeServerHost", upgradeServerHost.ToString());
                    using (XmlTextWriter writer = new XmlTextWriter(_ConfigFullName, Encoding.UTF8)) //将属性添加到文本，重写保存到源文件中
                    {
                        writer.Formatting = System.Xml.Formatting.Indented;
                        xd.Save(writer);
                        Setting.UpgradeServerHost = upgradeServerHost;
                    }
                }
            }
            catch (Exception ex)
            {
                UpgradeLog.Error("SaveUpgradeServerHost", ex);
            }
        }

        /// <summary>
        /// 创建临时版本文件
        /// </summary>
        private static void CreatClientVersionTempConfig()
        {
            // Writes a file only when none exists. The default root has both versions at 0 and no
            // UpgradeServerHost attribute, which later reads back as an empty string.
            if (!File.Exists(_ConfigFullName))
            {
                UpgradeLog.Error("CreatClientVersionTempConfig config configFullName : " + _ConfigFullName);
                using (StreamWriter stream = File.CreateText(_ConfigFullName))
                {
                    stream.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?><LastVersionConfig MainProgramVersion=\"0\" UpdaterProgramVersion=\"0\" />");
                }
            }
        }

        /// <summary>
        /// init 系统参数
        /// </summary>
        public static void TrySetSystemSetting()
        {
            // The SystemSetting object is created once and reused, so calling this again reloads
            // values into the same instance that Setting already handed out.
            if (_Setting == null)
            {
                _Setting = new SystemSetting();
            }

            try
            {
                CreatClientVersionTempConfig();

                XmlDocument xd = new XmlDocument();
                xd.XmlResolver = null;
                xd.Load(_ConfigFullName);
                if (xd.DocumentElement != null)
                {
                    long version = 0;
                    // For a missing attribute GetAttribute returns an empty string, and TryParse
                    // then sets version to 0, so an absent or non-numeric value reads as version
                    // 0. Reusing the variable is fine because TryParse always overwrites it.
                    long.TryParse(xd.DocumentElement.GetAttribute("MainProgramVersion"), out version);
                    _Setting.ClientVersion = version;

                    long.TryParse(xd.DocumentElement.GetAttribute("UpdaterProgramVersion"), out version);
                    _Setting.UpdaterVersion = version;

                    _Setting.UpgradeServerHost = xd.DocumentElement.GetAttribute("UpgradeServerHost");

                    UpgradeLog.Error(String.Format("TrySetSystemSetting MainProgramVersion:{0} UpdaterProgramVersion:{1} UpgradeServerHost:{2}", _Setting.ClientVersion, _Setting.UpdaterVersion, _Setting.UpgradeServerHost));
                }

            }
            catch (Exception ex)
            {
                // If loading fails partway, fields assigned before the failure keep their new
                // values and the rest are left unchanged.
                UpgradeLog.Error("TrySetSystemSetting Error", ex);
            }
        }
    }
}
