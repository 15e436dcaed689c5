/*
 * Runs a list of jobs on one background thread. At start each job runs once, three seconds apart,
 * in Append order; after that a minute counter advances every 60 seconds, and each job runs
 * whenever the count is a multiple of its IntervalMinutes. Jobs run inline or on their own thread
 * according to NewThread, and their exceptions go to LogHandler when one is set.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using HouseClient;
using System.Web;

namespace Evsaria.House.Erp
{
    public class SequentialThread
    {
        public enum ModeEnum
        {
            Client,
            Server,
        }
        private ModeEnum _mode;

        /// <summary>
        /// 日志处理器
        /// </summary>
        public HouseClient.Action<string, Exception> LogHandler;

        private Thread _thread = null;

        private List<SequentialThreadItem> _itemList = new List<SequentialThreadItem>();

        private int _runMinutes = 0;

        public SequentialThread()
        {
            // The mode is fixed when the object is built, based on whether the constructing thread
            // has a current HTTP context.
            if (this.IsWebApp())
            {
                this._mode = ModeEnum.Server;
            }
            else
            {
                this._mode = ModeEnum.Client;
            }
        }

        public bool IsWebApp()
        {
            bool isWeb = false;
            if (HttpContext.Current != null)
            {
                isWeb = true;
            }
            return isWeb;
        }

        public void Append(SequentialThreadItem item)
        {
            this._itemList.Add(item);
        }

        public void Start()
        {
            // Only the first call creates the worker, and because Stop does not clear _thread, a
            // later Start does not create a new one. All items should be appended before Start,
            // since the worker enumerates _itemList while it runs.
            if (this._thread == null)
            {
                this._thread = PostThreadManager.Instace.GetUseThread(() =>
                {
                    // 先执行一遍
                    foreach (SequentialThreadItem item in this._itemList)
                    {
                        this.Do(item);
                        Thread.Sleep(1000 * 3);
                    }
                    // 再每隔分钟检查执行
                    while (true)
                    {
                        Thread.Sleep(60 * 1000);
                        // _runMinutes counts sleeps, not wall-clock minutes, so time spent in
                        // inline jobs stretches the real interval.
                        this._runMinutes++;
                        foreach (SequentialThreadItem item in this._itemList)
                        {
                            // IntervalMinutes must be nonzero. Example: with IntervalMinutes 5 the
                            // job runs when the counter reaches 5, 10, 15 and so on.
                            int idx = this._runMinutes % item.IntervalMinutes;
                            if (idx == 0)
                            {
                                this.Do(item);
                            }
                        }
                    }
                }, null);
            }
        }

        public void Stop()
        {
            try
            {
                if (this._thread != null)
                {
                    // Any exception raised while aborting is caught and discarded, so Stop does
                    // not throw.
                    this._thread.Abort();
                }
            }
            catch
            {
            }
        }

        private void Do(SequentialThreadItem item)
        {
            // 新线程
            if (item.NewThread)
            {
                // A NewThread item runs on a separate thread, so a long job does not hold up the
                // scheduler loop or the items after it.
                PostThreadManager.Instace.GetUseThread(() =>
                {
                    try
                    {
                        item.Do();
                    }
                    catch (Exception ex)
                    {
                        if (this.LogHandler != null)
                        {
                            this.LogHandler("SequentialThread." + item.Name + ".error", ex);
                        }
                    }
                }, null);
            }
            // 本线程
            else
            {
                try
                {
                    item.Do();
                }
                catch (Exception ex)
                {
                    if (this.LogHandler != null)
                    {
                        this.LogHandler("SequentialThread." + item.Name + ".error", ex);
                    }
                }
            }
        }
    }
}
