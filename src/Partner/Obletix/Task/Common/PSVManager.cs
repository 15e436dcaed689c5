/*
 * Starts and stops the client's background task loops. The static constructor builds a shared
 * ClientInfo from the user's city and area, the updater config and the extractor version type,
 * then asks the routing client for that region's host. Start initialises new-house data. For Type1
 * clients it also starts NewHouseManager and, on the latest version, one of two endless claim
 * loops that pass the same ClientInfo to a new worker each round. Stop aborts whichever loop
 * thread exists and stops NewHouseManager.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using HouseClient;
using HouseClient.UpdaterV2;
using HouseClient.WebInfoExtracter;
using HouseCommon;
namespace Partner.Obletix.Task.Common
{
    public class PSVManager
    {
        /// <summary>
        /// Routing host for this client's region, resolved once in the static constructor. It stays
        /// null if that failed.
        /// </summary>
        public static ObletixHost Host;

        public static ClientInfo ClientInfo;

        public static List<TaskPoolInfoStatistics> TaskPoolInfoStatisticsList;

        private static Thread _execlisttask;

        private static Thread _execinfotask;

        /// <summary>
        /// True only when the current user is a company user.
        /// </summary>
        public static bool SupportObletix
        {
            get
            {
                return HouseGlobal.CurrentUser.IsCompanyUser;
            }
        }
        static PSVManager()
        {
            // Any exception while building ClientInfo or resolving Host is logged and swallowed,
            // leaving the remaining fields unset. The Host log line runs either way.
            try
            {
                PSVManager.ClientInfo = new ClientInfo();
                PSVManager.ClientInfo.Region = PSVManager.CreatePerRegion();
                PSVManager.ClientInfo.IsLatestVersion = PSVManager.GetIsLastVersion();
                PSVManager.ClientInfo.PVType = ExtracterConfig.ObletixVersionType;
                ObletixRoutingClient.ClientInit();
                PSVManager.Host = ObletixRoutingClient.Routing.ObletixPool.GetObletixRouting(PSVManager.ClientInfo.Region);
            }
            catch (Exception ex)
            {
                PSVManager.___Log("static PSVManager error.", ex);
            }
            PSVManager.___Log("Host:" + (PSVManager.Host != null ? PSVManager.Host.ServerHost : "null"));
        }
        public static void Start()
        {
            try
            {
                PSVManager.___Log("ZalviTix PSVManager Start");
                PSVNewHouseData.Init();
                // Only Type1 clients start NewHouseManager and a task loop. Other types only
                // initialise new-house data.
                if (ExtracterConfig.ObletixVersionType == ObletixVersionTypeEnum.Type1)
                {
                    NewHouseManager.Start();
                    if (PSVManager.ClientInfo.IsLatestVersion)
                    {
                        // Weights.Hit(1, 2) chooses one branch, so a single Start call runs the
                        // list loop or the info loop, not both.
                        if (Weights.Hit(1, 2))
                        {
                            PSVManager.execlisttask();
                        }
                        else
                        {
                            PSVManager.execinfotask();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PSVManager.___Log(ex.ToString());
            }
        }
        /// <summary>
        /// Each step has its own catch, so a failure in one does not skip the others. Abort raises
        /// ThreadAbortException inside a loop, and the runtime re-raises it after each catch, so
        /// the loop ends.
        /// </summary>
        public static void Stop()
        {
            try
            {
                if (PSVManager._execlisttask != null)
                {
                    PSVManager._execlisttask.Abort();
                }
            }
            catch
            {
            }
            try
            {
                if (PSVManager._execinfotask != null)
                {
                    PSVManager._execinfotask.Abort();
                }
            }
            catch
            {
            }
            try
            {
                NewHouseManager.Stop();
            }
            catch
            {
            }
        }
        private static void execlisttask()
        {
            // Takes a thread from PostThreadManager with no site user. Each round the loop claims
            // a global list task through TaskGlobalWorker.
            PSVManager._execlisttask = PostThreadManager.Instace.GetUseThread(delegate
            {
                PSVManager.___Log("execlisttask Start");
                try
                {
                    while (true)
                    {
                        try
                        {
                            TaskGlobalClaimListV3Args args = new TaskGlobalClaimListV3Args();
                            args.ClientInfo = PSVManager.ClientInfo;
                            TaskGlobalWorker taskGlobalWorker = new TaskGlobalWorker(args);
                            taskGlobalWorker.Work();
                        }
                        catch (ThreadAbortException)
                        {
                        }
                        catch (Exception ex)
                        {
                            PSVManager.___Log("execlisttask error.", ex);
                        }
                        // Sleeps after both success and failure. An interval of 30 seconds, for
                        // example, gives Sleep(30000).
                        Thread.Sleep(ObleTixGlobal.Execlisttask_everytime_intervalSeconds * 1000);
                    }
                }
                catch
                {
                }
            }, (SiteUserInfo)null);
        }
        private static void execinfotask()
        {
            // Same loop shape as execlisttask, but each round claims pool info tasks through
            // TaskPoolWorker and sleeps the info-task interval.
            PSVManager._execinfotask = PostThreadManager.Instace.GetUseThread(delegate
            {
                PSVManager.___Log("execinfotask Start");
                try
                {
                    while (true)
                    {
                        try
                        {
                            TaskPoolClaimInfoArgs args = new TaskPoolClaimInfoArgs();
                            args.ClientInfo = PSVManager.ClientInfo;
                            TaskPoolWorker taskPoolWorker = new TaskPoolWorker(args);
                            taskPoolWorker.Work();
                        }
                        catch (ThreadAbortException)
                        {
                        }
                        catch (Exception ex)
                        {
                            PSVManager.___Log("execinfotask error.", ex);
                        }
                        Thread.Sleep(ObleTixGlobal.Execinfotask_everytime_intervalSeconds * 1000);
                    }
                }
                catch
                {
                }
            }, (SiteUserInfo)null);
        }
        /// <summary>
        /// Both overloads prefix "persv-&gt; " and log at Error level, whatever the message is.
        /// </summary>
        public static void ___Log(string msg)
        {
            RemindLogManager.Error("persv-> " + msg);
        }
        public static void ___Log(string msg, Exception ex)
        {
            RemindLogManager.Error("persv-> " + msg, ex);
        }
        public static PerRegion CreatePerRegion()
        {
            // Builds the region from the user's city: the province from the city item's parent,
            // the city from the item itself, and Wymc from the child whose Text equals the user's
            // CityArea.
            CityItem cityItem = CityManager.Instance.GetCityItem(HouseGlobal.CurrentUser.City);
            // A missing city is only logged. The next line then throws, and the static constructor
            // catches and logs that exception.
            if (cityItem == null)
            {
                PSVManager.___Log("cityItem == null," + HouseGlobal.CurrentUser.City);
            }
            PerRegion perRegion = new PerRegion();
            perRegion.Province = new PerProvince(cityItem.Parent);
            perRegion.City = new PerCity(cityItem);
            if (cityItem.ChildList == null)
            {
                PSVManager.___Log("cityItem.ChildList == null," + HouseGlobal.CurrentUser.City);
            }
            else
            {
                // If several children match, the last one wins. If none match, Wymc is not
                // assigned.
                foreach (CityItem cityItem2 in cityItem.ChildList)
                {
                    if (cityItem2.Text == HouseGlobal.CurrentUser.CityArea)
                    {
                        perRegion.Wymc = new PerWymc(cityItem2);
                    }
                }
            }
            return perRegion;
        }
        public static bool GetIsLastVersion()
        {
            bool result = false;
            try
            {
                UpdaterConfig updaterConfig = UpdaterManager.GetUpdaterConfig();
                // Any failure reading the updater config gives false. The client then counts as
                // not latest, and Start runs no task loop.
                result = (SystemSettingManager.Setting.ClientVersion == updaterConfig.LastVersion);
            }
            catch
            {
            }
            return result;
        }
    }
}
