using System;
using System.Collections.Generic;
using System.Threading;

namespace HouseClient
{
    /// <summary>
    /// 发布和其它后台工作用的线程：每次给一个新的后台线程运行方法（方法抛出的异常记日志），
    /// 记下还在运行的线程，退出时由 Clear 一并结束。
    /// </summary>
    public class PostThreadManager
    {
        private static readonly PostThreadManager _instance = new PostThreadManager();
        private readonly List<Thread> _threads = new List<Thread>();

        public static PostThreadManager Instace
        {
            get { return _instance; }
        }

        /// <summary>
        /// 在新的后台线程上运行 action 并返回该线程；siteUser 为该工作所属的网站账号（可为 null），线程以它命名。
        /// </summary>
        public Thread GetUseThread(Action action, SiteUserInfo siteUser)
        {
            Thread thread = new Thread(delegate()
            {
                try
                {
                    action();
                }
                catch (ThreadAbortException)
                {
                }
                catch (Exception ex)
                {
                    LogManager.Error("PostThreadManager " + Thread.CurrentThread.Name, ex);
                }
                finally
                {
                    lock (_threads)
                    {
                        _threads.Remove(Thread.CurrentThread);
                    }
                }
            });
            thread.IsBackground = true;
            thread.Name = siteUser == null ? "post" : "post " + siteUser.SiteName + " " + siteUser.UserName;
            lock (_threads)
            {
                _threads.Add(thread);
            }
            thread.Start();
            return thread;
        }

        /// <summary>
        /// 结束所有还在运行的线程。
        /// </summary>
        public void Clear()
        {
            List<Thread> threads;
            lock (_threads)
            {
                threads = new List<Thread>(_threads);
                _threads.Clear();
            }
            foreach (Thread thread in threads)
            {
                if (thread != Thread.CurrentThread && thread.IsAlive)
                {
                    try
                    {
                        thread.Abort();
                    }
                    catch (ThreadStateException)
                    {
                    }
                }
            }
        }
    }
}
