/*
 * Maps a website key to an import collector by loading a plugin assembly from the application's
 * base directory and calling a constructor that reflection picks out. The key-based Create chooses
 * the assembly file, the full type name and the constructor signature for that key, and passes on
 * only the arguments that signature takes, so most keys ignore the spider-type, sub-type and
 * spread-inventory lists. The second Create does the loading, the type lookup and the call. Any
 * failure there is logged and becomes a null result, as does a key with no case, so callers must
 * check for null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using HouseClient.WebInfoExtracter;

namespace HouseClient.Collect.Import
{
    public class ImportCreateManager
    {
        /// <summary>
        /// Uses one of three constructor shapes for each key: the key alone, the key plus the
        /// sub-type list, or the key plus the spider-type, sub-type and spread-inventory lists. The
        /// Type[] and object[] passed on must match in length and order, because the constructor is
        /// found by its exact parameter types and then invoked with the objects by position. Keys
        /// match case-sensitively, so a key that differs only in case falls through to null.
        /// </summary>
        public static WebInfoImportBase Create(string key, List<SpiderType> spiderTypeList, List<HouseClient.HouseDataSubType> subTypeList, List<SpreadInventoryEnum> spreadInventoryList)
        {
            // Stays null when the key matches no case; no exception is thrown for an unknown key.
            WebInfoImportBase webInfoImport = null;
            switch (key)
            {
                case "anjuke":
                    // A null list argument is passed through unchanged; only the plugin
                    // constructor decides what null means for it.
                    webInfoImport = Create("WexAnjuke.dll", "HouseClient.Collect.Website.AnjukeImport2", new Type[] { typeof(string), typeof(List<HouseClient.HouseDataSubType>) }, new object[] { key, subTypeList });
                    break;
                case "soufun":
                    webInfoImport = Create("WexSoufun.dll", "HouseClient.Collect.Website.SoufunImport", new Type[] { typeof(string), typeof(List<HouseClient.HouseDataSubType>) }, new object[] { key, subTypeList });
                    break;
                case "wirelesssfb":
                    webInfoImport = Create("WexSoufun.dll", "HouseClient.Collect.Website.WirelesssfbImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "58vip":
                    // This is the only branch that passes all three lists. The order of its Type[]
                    // must match the plugin constructor's parameter order exactly, or
                    // GetConstructor finds nothing.
                    webInfoImport = Create("Wex58.dll", "HouseClient.Collect.Website.TC58vipImport", new Type[] { typeof(string), typeof(List<SpiderType>), typeof(List<HouseClient.HouseDataSubType>), typeof(List<SpreadInventoryEnum>) }, new object[] { key, spiderTypeList, subTypeList, spreadInventoryList });
                    break;
                case "58agent":
                    webInfoImport = Create("Wex58.dll", "HouseClient.Collect.Website.TC58agentImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "sinaleju":
                    // Several keys use this executable as their plugin assembly. Loading it again
                    // by the same path with Assembly.LoadFrom reuses the assembly already loaded
                    // from that path.
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.SylerioImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "sinalejufree":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.SinalejufreeImport", new Type[] { typeof(string), typeof(List<HouseClient.HouseDataSubType>) }, new object[] { key, subTypeList });
                    break;
                case "ganjivip":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.GanjiVipImport", new Type[] { typeof(string), typeof(List<HouseClient.HouseDataSubType>) }, new object[] { key, subTypeList });
                    break;
                case "ganjiagent":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.GanjiagentImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "focusagent":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.FocusImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "qfang":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.QfangImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "fccs":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.FccsImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "360fdc":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.D360fdcImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "lianhefangchan":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.LianHeFangChanImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "917":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.D917Import", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "mytophome":
                    webInfoImport = Create("WebInfoImport.exe", "HouseClient.WebInfoImport.Website.MytophomeImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
                case "0577home":
                    webInfoImport = Create("WexZhejiang.dll", "HouseClient.Collect.Website._0577homeImport", new Type[] { typeof(string) }, new object[] { key });                
                    break;
                case "cnyw":
                    webInfoImport = Create("WexZhejiang.dll", "HouseClient.Collect.Website.CnywImport", new Type[] { typeof(string) }, new object[] { key });
                    break;
            }

            return webInfoImport;
        }

        // 创建导入采集器
        public static WebInfoImportBase Create(string assemblyName, string assemblyType, Type[] tp, object[] op)
        {
            try
            {
                // The file name is resolved against the application base directory, not the
                // current working directory, so a plugin must sit beside the main executable.
                Assembly assembly = Assembly.LoadFrom(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName));
                // GetType returns null for an unknown full type name instead of throwing. The
                // GetConstructor call on that null then throws, and the catch turns this into a
                // logged null result.
                Type t = assembly.GetType(assemblyType);

                // GetConstructor also returns null when no public constructor has exactly these
                // parameter types, and the Invoke call then fails into the catch in the same way.
                ConstructorInfo ci = t.GetConstructor(tp);

                // The cast throws if the loaded type does not derive from WebInfoImportBase. An
                // exception thrown inside the plugin constructor arrives wrapped in a
                // TargetInvocationException. Both cases end in the catch.
                return (WebInfoImportBase)ci.Invoke(op);
            }
            catch(Exception ex)
            {
                // op[0] is logged as the key, which holds because every call from the key-based
                // Create puts the key first.
                RemindLogManager.ErrorFormat(ex, "Create WebInfoImportBase error. assemblyName:{0} assemblyType:{1} key:{2}", assemblyName, assemblyType, op[0]);
            }

            // Reached only after a failure has been logged.
            return null;
        }
    }
}
