/*
 * Runs a one-time background pass that waits one minute, pulls newer rented-house records from the
 * server into the local store, and uploads any V1 table's rows before dropping the table. It then
 * counts the records due for a charge or maturity reminder and passes those counts to the handler
 * given to Init. Init must run first, because Remind calls the static handler that Init stores.
 * Update and Delete send changes through ServiceProxy before they write or remove the local copy.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using HouseClient.HouseManage.Rented;
using System.Windows.Forms;

namespace HouseClient.HouseManage.HasRentedHouse
{
    public delegate void HasRentedHouseRemindHandler(HasRentedHouseRemind remind);

    public class HasRentedHouseRemindManager
    {
        public static HasRentedHouseRemindHandler HasRentedHouseRemindHandler;

        public static void Init(HasRentedHouseRemindHandler handler)
        {
            RemindLogManager.Error("HasRentedHouseRemindManager.Init");
            HasRentedHouseRemindHandler = handler;
            Action action = () =>
            {
                try
                {
                    HasRentedHouseRemindManager.Do();
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error(ex.ToString());
                }
            };

            // BeginInvoke runs the work on a thread-pool thread so Init returns at once; the
            // lambda catches its own exceptions because EndInvoke is never called to collect them.
            action.BeginInvoke(null, null);
        }

        private static void Do()
        {
            Thread.Sleep(60 * 1000);
            // Order matters: server data is merged first, V1 rows are uploaded next, and reminders
            // are counted only after both have reached the local store.
            GetDataFromServer();
            ClearV1();
            Remind();
        }

        public static void ClearV1()
        {
            if (DataAccess.HasV1Table())
            {
                List<RentedHouseInfo> list = DataAccess.GetV1List();
                Update(list);
                DataAccess.DeleteV1Table();
            }
        }

        public static void GetDataFromServer()
        {
            // Fetches only when the user's version is newer than the locally stored one; e.g. user
            // 5 and client 3 sends version 3, saves the results, then stores 5 so the next run
            // skips.
            if (HouseGlobal.CurrentUser.RentedVersion > RentHouseConfig.ClientRentedVersion)
            {
                GetDataArgs args = new GetDataArgs();
                args.Version = RentHouseConfig.ClientRentedVersion;
                GetDataResult result = ServiceProxy.Get(args);
                foreach (var item in result.List)
                {
                    DataAccess.UpdateRentHouseInfo(item);
                }
                RentHouseConfig.ClientRentedVersion = HouseGlobal.CurrentUser.RentedVersion;
            }
        }

        public static void Remind()
        {
            try
            {
                if (RentHouseConfig.HasRemindedToday)
                {
                    return;
                }
                HasRentedHouseRemind remind = new HasRentedHouseRemind();
                List<RentedHouseInfo> list = DataAccess.GetRentHouseInfoList();
                int DaysSpan = 0;
                foreach (var item in list)
                {
                    DaysSpan = 0;
                    // Both checks run for every record, so one record can add to both counts.
                    if (item.IsTimeToRemindOfCharge(out DaysSpan))
                    {
                        remind.ChargeCount++;
                    }
                    if (item.IsTimeToRemindOfMaturity(out DaysSpan))
                    {
                        remind.MaturityCount++;
                    }
                }
                // The handler is called only when at least one reminder is due.
                if (remind.ChargeCount + remind.MaturityCount > 0)
                {
                    HasRentedHouseRemindHandler(remind);
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        public static void Update(RentedHouseInfo info)
        {
            Update(new List<RentedHouseInfo>() { info });
        }

        public static void Update(List<RentedHouseInfo> list)
        {
            UpdateArgs args = new UpdateArgs();
            args.UpdateList = list;
            UpdateResult result = ServiceProxy.Update(args);
            foreach (var item in list)
            {
                var itemTemp = item;
                // Copies each returned ServerKey onto the record whose RentedId equals its
                // ClientKey, so records the server just added carry their RentedGuid when saved
                // locally.
                foreach (var ritem in result.AddResultList)
                {
                    if (itemTemp.RentedId == ritem.ClientKey)
                    {
                        itemTemp.RentedGuid = ritem.ServerKey;
                    }
                }
            }
            foreach (var item in list)
            {
                var itemTemp = item;
                DataAccess.UpdateRentHouseInfo(itemTemp);
            }
        }

        public static void Delete(RentedHouseInfo info)
        {
            UpdateArgs args = new UpdateArgs();
            args.DeleteList.Add(info);
            UpdateResult result = ServiceProxy.Update(args);
            // Removes the local copy by RentedGuid after the server call returns.
            DataAccess.DeleteRentedHouseInfo(info.RentedGuid);
        }
    }
}
