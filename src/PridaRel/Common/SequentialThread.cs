/*
 * Runs registered jobs on one background thread obtained from PostThreadManager. When the thread
 * starts, every job runs once, 3 seconds apart; after that, once per minute a tick counter
 * advances and each job whose IntervalMinutes divides it runs. Jobs with NewThread set run on a
 * thread of their own instead of inside the loop. Exceptions from jobs are passed to LogHandler
 * with a key built from the job's Name. Jobs are added with Append and the loop begins with Start.
 */
using HouseClient;
using Partner.Common;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;

namespace PridaRel.Common
{
    public abstract class SequentialThreadItem
    {
        public string Name
        {
            get
            {
                // Used as the prefix of the error keys passed to LogHandler.
                return ObjectHelper.GetTypeName(this.GetType(), true);
            }
        }

        /// <summary>
        /// 间隔xx分钟执行一次
        /// </summary>
        public abstract int IntervalMinutes { get; }

        /// <summary>
        /// 执行方法
        /// </summary>
        public abstract void Do();

        /// <summary>
        /// When overridden to return true, Do hands the job to its own thread so a slow job does
        /// not hold up the loop.
        /// </summary>
        public virtual bool NewThread
        {
            get { return false; }
        }
    }

    public class SequentialThread
    {
        public enum ModeEnum { Client, Server }

        List<SequentialThreadItem> _itemList = new List<SequentialThreadItem>();
        Thread _thread = null;
        int _runMinutes = 0;
        ModeEnum _mode = ModeEnum.Client;
        public HouseClient.Action<string, Exception> LogHandler;

        /// <summary>
        /// 顺序同步线程
        /// </summary>
        public SequentialThread()
        {
            _mode = IsWebApp() ? ModeEnum.Server : ModeEnum.Client;
        }

        /// <summary>
        /// 是否在web运行中
        /// </summary>
        public bool IsWebApp()
        {
            bool result = false;
            // HttpContext.Current is set only on a thread serving an ASP.NET request, so the
            // result depends on the calling thread.
            if (HttpContext.Current != null)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 向线程队列添加项目
        /// </summary>
        public void Append(SequentialThreadItem item)
        {
            _itemList.Add(item);
        }

        /// <summary>
        /// 开始线程
        /// </summary>
        public void Start()
        {
            // Only the first call creates the worker; _thread is never cleared, so later calls,
            // including calls after Stop, do nothing.
            if (_thread == null)
            {
                _thread = PostThreadManager.Instace.GetUseThread(new HouseClient.Action(SThread), (SiteUserInfo)null);
            }
        }

        /// <summary>
        /// 结束线程
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_thread != null)
                {
                    _thread.Abort();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 把顺序线程放到这里
        /// </summary>
        private void SThread()
        {
            //启动时遍历执行一遍
            foreach (var item in _itemList)
            {
                Do(item);
                Thread.Sleep(3000);
            }

            // The loop never exits on its own; it ends only when the thread is stopped.
            while (true)
            {
                // Time is counted as one tick per sleep, so time spent running inline jobs
                // stretches the real interval.
                System.Threading.Thread.Sleep(60 * 1000);

                _runMinutes++;

                foreach (var item in _itemList)
                {
                    // An interval of 5 runs at ticks 5, 10, 15 and so on; an interval of 1 runs at
                    // every tick.
                    int difMinutes = _runMinutes % item.IntervalMinutes;
                    if (difMinutes == 0)
                    {
                        this.Do(item);
                    }
                }
            }
        }

        /// <summary>
        /// 执行方法
        /// </summary>
        private void Do(SequentialThreadItem item)
        {
            if (item.NewThread)
            {
                // The job runs on a separate thread while the loop continues at once; its errors
                // are logged with a "SequentialThread." prefix.
                PostThreadManager.Instace.GetUseThread(new HouseClient.Action(() =>
                {
                    try
                    {
                        item.Do();
                    }
                    catch (Exception ex)
                    {
                        // Errors from logging are swallowed so nothing escapes the worker thread.
                        try
                        {
                            this.LogHandler("SequentialThread." + item.Name + ".error", ex);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }), (SiteUserInfo)null);
            }
            else
            {
                try
                {
                    item.Do();
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Inline jobs log under the bare Name, without the prefix used for
                        // separate-thread jobs.
                        this.LogHandler(item.Name + ".error", ex);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
