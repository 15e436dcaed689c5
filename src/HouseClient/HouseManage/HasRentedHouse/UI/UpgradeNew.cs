/*
 * Groups rented-house records by house database id, then posts each group to the server's upgrade
 * endpoint on a background thread and reports progress through static callbacks. Init must run
 * before Start, because both share the static dictionary. Init only adds to it and never clears
 * it, so repeated calls pile up records. Stop aborts the worker thread.
 */
using HouseClient.HouseManage.Rented;
using HouseCommon;
using Partner.Common;
using System;
using System.Collections.Generic;
using System.Threading;

namespace HouseClient.HouseManage.HasRentedHouse.UI
{
    public class UpgradeNew
    {
        static Thread _Thread = null;
        private static Dictionary<int, List<RentedHouseInfo>> _Dic = new Dictionary<int, List<RentedHouseInfo>>();
        public static Action<List<RentedHouseInfo>> ItemOverHandler = null;
        public static Action<int> OverHandler = null; //--完成  
        public static void Init(List<RentedHouseInfo> list)
        {
            if (list != null)
            {
                foreach (var item in list)
                {
                    // Records without HouseDataSimple have no DbId to group by and are dropped.
                    if (item.HouseDataSimple != null)
                    {
                        if (!_Dic.ContainsKey(item.HouseDataSimple.DbId))
                        {
                            _Dic[item.HouseDataSimple.DbId] = new List<RentedHouseInfo>();
                        }
                        _Dic[item.HouseDataSimple.DbId].Add(item);
                    }
                }
            }
        }

        public static void Start()
        {
            _Thread = PostThreadManager.Instace.GetUseThread(() =>
            {
                RemindLogManager.Error("UpgradeNew.Start");
                try
                {
                    if (_Dic != null)
                    {
                        foreach (var dic in _Dic)
                        {
                            try
                            {
                                // The request URL has its ischeck=1 parameter switched to
                                // ischeck=0 before the post.
                                var queryUrl = DravoRa.CouldHelper.GetRequestUrl(string.Format("{0}Rented/Upgrade.ashx", StringResource.ServerHost)).Replace("ischeck=1", "ischeck=0");
                                // The whole group for one DbId goes out as a single request, with
                                // 300 as the timeout argument.
                                var row = ProtobufHttpHelper.Post<List<RentedHouseInfo>, int>(queryUrl, dic.Value, 300);
                            }
                            catch (ThreadAbortException)
                            {
                            }
                            catch (Exception ex)
                            {
                                RemindLogManager.Error("UpgradeNew error.", ex);
                            }
                            try
                            {
                                // This runs for every group even when its post failed. An
                                // exception here, including a null handler, is swallowed.
                                ItemOverHandler(dic.Value);
                            }
                            catch { }
                        }
                        // The three-second pause happens once, after all groups, before completion
                        // is signalled.
                        Thread.Sleep(3 * 1000);
                    }
                }
                catch { }

                try
                {
                    // Completion is always reported with 0, whatever the individual posts
                    // returned.
                    OverHandler(0);
                }
                catch { }

            }, (SiteUserInfo)null);
        }

        public static void Stop()
        {
            try
            {
                if (_Thread != null)
                {
                    // Aborting raises ThreadAbortException in the worker, which ends the loop
                    // early.
                    _Thread.Abort();
                }
            }
            catch
            { }
        }
    }
}
