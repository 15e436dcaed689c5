/*
 * Starts a background check that waits one minute and then asks the server for the client
 * reminder. When exactly two strings come back, it passes them to the handler given to Init and
 * marks today as reminded.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using HouseClient.HouseManage.Rented;
using System.Windows.Forms;
using HouseClient.DravoRa;
using Partner.Common;

namespace HouseClient.HouseManage.RentedHouse
{
    public class RentedHouseManager
    {
        public static Action<string, string> RemindHandler;

        public static void Init(Action<string, string> handler)
        {
            RemindLogManager.Error("RentedHouseManager.Init");
            RemindHandler = handler;
            Action action = () =>
            {
                try
                {
                    RentedHouseManager.Remind();
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error(ex.ToString());
                }
            };
            action.BeginInvoke(null, null);
        }

        public static void Remind()
        {
            try
            {
                // The one-minute wait runs on the pool thread, before the daily flag is checked.
                Thread.Sleep(60 * 1000);
                if (RentedHouseConfig.HasRemindedToday)
                {
                    return;
                }
                string url = CouldHelper.GetRequestUrl(string.Format(StringResource.ServerHost + "Rented/ServiceHandler.ashx?o={0}", "getclientremind"));
                // Any ischeck=1 in the built URL is switched to ischeck=0 before posting.
                url = url.Replace("ischeck=1", "ischeck=0");
                List<string> remindList = ProtobufHttpHelper.Post<string, List<string>>(url, string.Empty);
                // A null reply or any count other than two is ignored and leaves HasRemindedToday
                // unset, so a later run asks again.
                if (remindList != null && remindList.Count == 2)
                {
                    try
                    {
                        // Handler errors are caught here so the context reset and the reminded
                        // flag below still run.
                        RemindHandler(remindList[0], remindList[1]);
                    }
                    catch (Exception ex)
                    {
                        RentedHouseLogManager.Error(ex.ToString());
                    }
                    // Under Mono the pop-up the handler builds here leaves this pool thread with a
                    // WinForms synchronization context that no message loop serves; a later request
                    // (HttpWebRequest runs on pool threads) that lands here waits until its timeout.
                    SynchronizationContext.SetSynchronizationContext(null);
                    RentedHouseConfig.HasRemindedToday = true;
                }
            }
            catch (Exception ex)
            {
                RentedHouseLogManager.Error(ex.ToString());
            }
        }


    }
}
