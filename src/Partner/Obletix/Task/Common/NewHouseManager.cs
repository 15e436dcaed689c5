/*
 * Runs a background polling loop that keeps the local newest-record keys in step with the server.
 * Start launches the loop on a thread taken from PostThreadManager. Every 20000 ms the loop posts
 * the current keys with ClientInfo to the GetNewHouseIdHandler endpoint and hands any non-null
 * reply to PSVNewHouseData.Change. Stop aborts that thread.
 */
using System;
using System.Threading.Tasks;

namespace Partner.Obletix.Task.Common
{
    public class NewHouseManager
    {
        /// <summary>
        /// This field holds only the thread from the most recent Start, and that is the thread Stop
        /// aborts.
        /// </summary>
        static System.Threading.Thread _exectask;

        /// <summary>
        /// 监听与网站中最新数据对比
        /// </summary>
        public static Action<NewestIdBySpiderType> NewHouseHandler;

        public static void Start()
        {
            exec();
        }

        public static void Stop()
        {
            try
            {
                if (_exectask != null)
                {
                    // Abort raises ThreadAbortException inside the loop. The runtime rethrows it
                    // at the end of the inner catch, so the outer catch ends the thread.
                    _exectask.Abort();
                }
            }
            catch { }
        }

        static void exec()
        {
            _exectask = HouseClient.PostThreadManager.Instace.GetUseThread(new HouseClient.Action(() =>
            {
                try
                {
                    // Errors inside one pass are logged and the loop keeps going, so a failed
                    // request only delays the next attempt by the sleep.
                    while (true)
                    {
                        try
                        {
                            var newHouseArgs = new NewHouseArgs();
                            newHouseArgs.ClientInfo = PSVManager.ClientInfo;
                            newHouseArgs.SpiderTypeNewestHouse = HouseClient.WebInfoExtracter.PSVNewHouseData.GetCurrentSpiderTypeNewestHouse();

                            var strUrl = string.Format("{0}handler/GetNewHouseIdHandler.ashx?c={1}", PSVManager.Host.ServerHost, HouseClientHelper.Credential.Encode());

                            // The third argument, 120, is the timeout passed to the protobuf post
                            // helper.
                            var newHouseResult = Partner.Common.ProtobufHttpHelper.Post<NewHouseArgs, NewHouseResult>(strUrl, newHouseArgs, 120);
                            if (newHouseResult == null)
                            {
                                PSVManager.___Log("newHouseResult == null");
                            }
                            else if (newHouseResult.SpiderTypeNewestHouse == null)
                            {
                                PSVManager.___Log("newHouseResult.SpiderTypeNewestHouse == null");
                            }
                            else
                            {
                                HouseClient.WebInfoExtracter.PSVNewHouseData.Change(newHouseResult.SpiderTypeNewestHouse);
                            }
                        }
                        catch (System.Threading.ThreadAbortException)
                        {
                        }
                        catch (Exception exe)
                        {
                            PSVManager.___Log("NewHouseManager", exe);
                        }
                        // The sleep also runs after a failed pass, so the server is polled at most
                        // once every 20 seconds.
                        System.Threading.Thread.Sleep(20000);
                    }
                }
                catch { }
            }), (HouseClient.SiteUserInfo)null);
        }
    }
}
