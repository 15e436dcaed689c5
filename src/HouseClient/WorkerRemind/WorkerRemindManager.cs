/*
 * Runs work reminders on one background thread. Init prepares storage and config, then starts the
 * thread when reminders are on or calls Stop when they are off. The thread fills a dictionary from
 * minute keys (RemindKey.Value) to the active items not submitted today, and rebuilds it when the
 * date changes. Every 5 seconds it fires each key whose minute has arrived or passed, oldest
 * first, through WorkerRemindHandler, then re-queues the fired items ReremindMinute minutes later.
 * Add, Delte and UserSubmit change the same dictionary from other threads under
 * _WorkerRemindItemListLock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;

namespace HouseClient.WorkerRemind
{
    public class WorkerRemindManager
    {
        /// <summary>
        /// Held by each Stop wait, so only one waiter polls _finish at a time.
        /// </summary>
        static object _remindManagerSync = new object();

        /// <summary>
        /// Tells the loop to return at its next check. Start resets it to false.
        /// </summary>
        private static bool _stop;
        /// <summary>
        /// Set in Start's finally once the loop has ended; Stop waits for it.
        /// </summary>
        private static bool _finish;
        /// <summary>
        /// Guards _workerRemindItemDic. A C# lock is re-entrant, so Add can call Delte while
        /// holding it.
        /// </summary>
        private static object _WorkerRemindItemListLock = new object();
        /// <summary>
        /// Date of the last rebuild. The loop rebuilds the dictionary when today's date differs
        /// from it.
        /// </summary>
        private static DateTime _currDateTime = DateTime.Now;
        /// <summary>
        /// One key per minute, and each list holds the items due in that minute.
        /// </summary>
        private static Dictionary<string, List<WorkerRemindItem>> _workerRemindItemDic = null;
        private static Thread _thread = null;
        /// <summary>
        /// Called once for each due item, on the manager thread.
        /// </summary>
        private static WorkerRemindHandler OnWorkerRemindHandler;
        private static OutputMsgHandler outputMsgHandler;
        
        public static WorkerRemindHandler WorkerRemindHandler
        {
            get { return OnWorkerRemindHandler; }
            set { OnWorkerRemindHandler = value; }
        }

        public static OutputMsgHandler OutputMsgHandler
        {
            get { return outputMsgHandler; }
            set { outputMsgHandler = value; }
        }

        /// <summary>
        /// Can be called again after settings are saved. It reloads the config, starts a thread
        /// only if none is alive, and otherwise logs that one is already running.
        /// </summary>
        public static void Init()
        {
            RemindLogManager.Error("WorkerRemindManager.Init");

            try
            {
                DataAccess.InitDB();

                WorkerRemindConfig.Init();

                if (WorkerRemindConfig.IsOpenRemind)
                {
                    if (_thread == null || !_thread.IsAlive)
                    {
                        _thread = new Thread(new ThreadStart(Start));

                        _thread.Priority = ThreadPriority.Normal;
                        // A background thread does not keep the process alive after
                        // Application.Exit.
                        _thread.IsBackground = true;
                        _thread.Name = "WorkerRemindManager";
                        _thread.Start();
                    }
                    else
                    {
                        RemindLogManager.Error("WorkerRemindManager.Start.HasStart");
                    }
                }
                else
                {
                    Stop();
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error("WorkerRemindManager.Init error.", ex);
            }
        }

        /// <summary>
        /// Thread body. An exception that escapes the loop ends the thread, and finally still marks
        /// it as finished.
        /// </summary>
        private static void Start()
        {
            RemindLogManager.Error("WorkerRemindManager.Start.Start");

            try
            {
                RemindKey remindKey = null;

                try
                {
                    // Reset here so that a thread started after an earlier Stop can run.
                    _stop = false;
                    _finish = false;

                    InitWorkerRemindItem();

                    // Keys whose minute has already passed at start-up fire straight away.
                    RemindExpired();

                    while (true)
                    {
                        if (_stop) { return; }

                        //提醒产生的
                        try
                        {
                            remindKey = new RemindKey(DateTime.Now);

                            // Only the date is compared. The first pass after midnight rebuilds
                            // the dictionary from storage, which also drops any re-queued entries.
                            if (remindKey.Time.Year != _currDateTime.Year || remindKey.Time.Month != _currDateTime.Month || remindKey.Time.Day != _currDateTime.Day)
                            {
                                InitWorkerRemindItem();
                            }

                            lock (_WorkerRemindItemListLock)
                            {
                                // A key built from DateTime.Now matches a stored key for the whole
                                // of that minute. Remind removes the key on its first hit, so the
                                // later 5-second passes in that minute find nothing.
                                if (_workerRemindItemDic.ContainsKey(remindKey.Value))
                                {
                                    Remind(remindKey);
                                }

                                // Keys of minutes passed without a match fire late, oldest first.
                                RemindExpired();
                            }
                        }
                        catch (Exception ex)
                        {
                            RemindLogManager.Error(ex.ToString());
                        }


                        // This sets the pace of the loop, so a key fires about 5 seconds or less
                        // after its minute begins.
                        Thread.Sleep(5000);

                        try
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("\r\nWorkerRemindManager.RemindDic:\r\n\r\n");
                            // Any exception in this listing is swallowed, so the listing cannot
                            // stop the loop.
                            foreach (string key in _workerRemindItemDic.Keys)
                            {
                                sb.AppendFormat("key: {0}   count: {1}\r\n", key, _workerRemindItemDic[key].Count);
                            }
                            sb.Append("\r\n\r\n");

                            if (OutputMsgHandler != null)
                            {
                                outputMsgHandler(sb.ToString());
                            }
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error(ex.ToString());
                }
            }
            finally
            {
                _finish = true;
                RemindLogManager.Error("WorkerRemindManager.Start.End");
            }
        }

        /// <summary>
        /// Returns at once. The wait for the thread runs on a thread-pool thread started by the
        /// delegate's BeginInvoke.
        /// </summary>
        public static void Stop()
        {
            RemindLogManager.Error("WorkerRemindManager.Stop.Start.");
            if (_thread != null)
            {
                Action stopAction = new Action(() =>
                {
                    try
                        {
                            _stop = true;

                            lock (_remindManagerSync)
                            {
                                // Polls every 10 seconds until Start's finally sets _finish.
                                while (!_finish)
                                {
                                    Thread.Sleep(1000 * 10);
                                }
                            }

                            RemindLogManager.Error("WorkerRemindManager.Stop.End.");
                        }
                        catch (Exception ex)
                        {
                            RemindLogManager.Error("WorkerRemindManager.Stop error.", ex);
                }
                });

                stopAction.BeginInvoke(null, null);
            }
            else
            {
                RemindLogManager.Error("WorkerRemindManager.Stop.End.");
            }
        }

        /// <summary>
        /// When reminders are off, the dictionary is left as it was.
        /// </summary>
        private static void InitWorkerRemindItem()
        {
            _currDateTime = DateTime.Now;

            if (WorkerRemindConfig.IsOpenRemind)
            {
                _workerRemindItemDic = new Dictionary<string, List<WorkerRemindItem>>();
                List<WorkerRemindItem> expiredWorkerRemindItemList = new List<WorkerRemindItem>();
                
                List<WorkerRemindItem> list = DataAccess.GetWorkerRemindItemListByIsActive();

                foreach (WorkerRemindItem item in list)
                {
                    // Compares calendar dates only. An item whose UserSubmitTime, stamped by
                    // UserSubmit, falls on today is skipped until the next day's rebuild.
                    if (!(item.UserSubmitTime.Year == _currDateTime.Year && item.UserSubmitTime.Month == _currDateTime.Month && item.UserSubmitTime.Day == _currDateTime.Day))
                    {
                        expiredWorkerRemindItemList.Add(item);
                    }
                }

                // Each item goes through Add, which files it under its own Key.
                Add(expiredWorkerRemindItemList);
            }
        }

        /// <summary>
        /// A key's time is the start of its minute, so the current minute counts as passed too.
        /// Keys are collected and then fired oldest first.
        /// </summary>
        private static void RemindExpired()
        {
            try
            {
                List<RemindKey> remindKeyList = new List<RemindKey>();
                foreach (string key in _workerRemindItemDic.Keys)
                {
                    RemindKey remindKey = new RemindKey(key);
                    if (remindKey.Time < DateTime.Now)
                    {
                        // Insertion sort: i becomes the position of the first collected key that
                        // is later than this one. For example, keys 9:10 and then 9:05 end up as
                        // 9:05, 9:10.
                        int i = 0;
                        foreach (RemindKey currKey in remindKeyList)
                        {
                            if (remindKey.Time < currKey.Time)
                            {
                                break;
                            }
                            i++;
                        }

                        remindKeyList.Insert(i, remindKey);
                    }
                }

                // Fires from a separate list because Remind removes and adds dictionary keys,
                // which would break the enumeration over Keys above.
                foreach (RemindKey key in remindKeyList)
                {
                    Remind(key);
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        private static void Remind(RemindKey key)
        {
            // While reminders are off, nothing fires and the key stays in place.
            if (WorkerRemindConfig.IsOpenRemind)
            {
                try
                {
                    List<WorkerRemindItem> list = _workerRemindItemDic[key.Value];
                    foreach (WorkerRemindItem item in list)
                    {
                        if (OnWorkerRemindHandler != null)
                        {
                            OnWorkerRemindHandler(item);
                        }
                    }

                    // The key is removed before re-queuing, so it cannot fire again in the same
                    // minute.
                    _workerRemindItemDic.Remove(key.Value);

                    // With ReremindMinute 10, items due at 9:05 move to 9:15. If they fire late at
                    // 9:20, 9:15 has already passed, so they move to now plus 10, which is 9:30.
                    // With 0 the items leave the dictionary until they are added again or the
                    // dictionary is rebuilt.
                    if (WorkerRemindConfig.ReremindMinute > 0)
                    {
                        key.AddMinute(WorkerRemindConfig.ReremindMinute);

                        if (key.Time < DateTime.Now)
                        {
                            key = new RemindKey(DateTime.Now);

                            key.AddMinute(WorkerRemindConfig.ReremindMinute);
                        }

                        if (!_workerRemindItemDic.ContainsKey(key.Value))
                        {
                            _workerRemindItemDic[key.Value] = new List<WorkerRemindItem>();
                        }

                        // Merges with any items already due in that minute.
                        _workerRemindItemDic[key.Value].AddRange(list);
                    }
                }
                catch (Exception ex)
                {
                    RemindLogManager.Error(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Any entry with the same WorkerId is removed first, so Add keeps each WorkerId under a
        /// single key. The item is then filed under item.Key.Value.
        /// </summary>
        public static void Add(WorkerRemindItem item)
        {
            try
            {
                lock (_WorkerRemindItemListLock)
                {
                    Delte(item);

                    if (!_workerRemindItemDic.ContainsKey(item.Key.Value))
                    {
                        _workerRemindItemDic[item.Key.Value] = new List<WorkerRemindItem>();
                    }

                    _workerRemindItemDic[item.Key.Value].Add(item);
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        public static void Add(List<WorkerRemindItem> list)
        {
            foreach (WorkerRemindItem item in list)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Removes only the first item whose WorkerId matches, searching keys in dictionary order,
        /// and drops the key once its list is empty. With no match, nothing changes.
        /// </summary>
        public static void Delte(WorkerRemindItem item)
        {
            try
            {
                lock (_WorkerRemindItemListLock)
                {
                    string i_key = string.Empty;
                    WorkerRemindItem matchItem = null;

                    foreach (string key in _workerRemindItemDic.Keys)
                    {
                        if (matchItem != null) { break; }

                        foreach (WorkerRemindItem i in _workerRemindItemDic[key])
                        {
                            if (i.WorkerId == item.WorkerId)
                            {
                                i_key = key;
                                matchItem = i;
                                break;
                            }
                        }
                    }

                    if (matchItem != null)
                    {
                        _workerRemindItemDic[i_key].Remove(matchItem);

                        if (_workerRemindItemDic[i_key].Count == 0)
                        {
                            _workerRemindItemDic.Remove(i_key);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Takes the item off the schedule right away. SelectTime items are also deactivated in
        /// storage, and every item gets the current submit time, which keeps it out of a same-day
        /// rebuild.
        /// </summary>
        public static void UserSubmit(WorkerRemindItem item)
        {
            try
            {
                Delte(item);

                if (item.RemindType == WorkerRemindType.SelectTime)
                {
                    DataAccess.UpdateWorkerRemindItemIsActive(item.WorkerId, false);
                }
                DataAccess.UpdateWorkerRemindItemUserSubmitTime(item.WorkerId, DateTime.Now);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }
    }
}
