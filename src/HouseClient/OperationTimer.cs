using System.Threading;

namespace HouseClient
{
    public delegate void OperationTimerDelegate();

    /// <summary>
    /// 执行并控制操作的超时
    /// </summary>
    public class OperationTimer
    {
        #region Do

        /// <summary>
        /// 执行一个超时定时器
        /// </summary>
        /// <param name="timeoutSecond">超时时限(秒)</param>
        /// <param name="workEndHandler">超时需要调用的操作完成的方法(及函数首次返回的时刻)</param>
        /// <param name="timeoutHandler">超时需要调用的方法</param>
        public static void Do(int timeoutSecond, OperationTimerDelegate workEndHandler, OperationTimerDelegate timeoutHandler)
        {
            // A new instance is created per call, so the semaphore and flags are never shared
            // between calls.
            OperationTimer a = new OperationTimer();

            a._workEndHandler = workEndHandler;
            a._workThread = new Thread(a.Work);

            a._timeoutSecond = timeoutSecond;
            a._timeoutHandler = timeoutHandler;
            a._timerThread = new Thread(a.Timer);

            a._workThread.Start();
            a._timerThread.Start();

            // 加入阻塞延时.
            a._semaphore.WaitOne();
            // Both threads are aborted here. Abort interrupts the sleeping or running thread; an
            // aborted handler's catch may still release the semaphore, which nothing waits on any more.
            a.Stop();
            // Timeout is decided by _workEnd, not _isTimeout. If the handler throws, the catch
            // releases the semaphore and leaves _workEnd unset, so the timeout handler runs.
            if (!a._workEnd)
                a.DoTimeout();
        }
        #endregion

        /// <summary>
        /// 执行一个超时定时器!超时返回下面,未超时终结定时线程返回
        /// </summary>
        private void Timer()
        {
            try
            {
                // _timeoutSecond is in seconds, so for example 10 becomes 10000 ms. A negative
                // product other than -1 makes Sleep throw, and the catch then means only Work can
                // release the semaphore.
                Thread.Sleep(_timeoutSecond * 1000);
                _isTimeout = true;

                // 解锁Do后端
                _semaphore.Release();
            }
            catch
            {
            }
        }


        /// <summary>
        /// 调用主工作流程
        /// </summary>
        private void Work()
        {
            try
            {
                // This 200 ms delay comes before the handler, so it counts against the timeout.
                Thread.Sleep(200);
                _workEndHandler.Invoke();
                _workEnd = true;

                // 解锁Do后端
                _semaphore.Release();
            }
            catch
            {
                try
                {
                    _semaphore.Release();
                }
                catch
                {
                }
                return;
            }
            _workEnd = true;
        }

        /// <summary>
        /// 终结所有的定时
        /// </summary>
        private void Stop()
        {
            try
            {
                _timerThread.Abort();
            }
            catch
            {
            }

            try
            {
                _workThread.Abort();
            }
            catch
            {
            }

        }

        /// <summary>
        /// 工作流程已经超时，调用超时时候的处理方法
        /// </summary>
        private void DoTimeout()
        {
            try
            {
                if (_timeoutHandler != null)
                    _timeoutHandler.Invoke();
            }
            catch
            {
            }
        }
        Semaphore _semaphore = new Semaphore(0, 1);
        private OperationTimerDelegate _workEndHandler = null;
        private bool _workEnd = false;
        private Thread _workThread = null;
        private OperationTimerDelegate _timeoutHandler = null;
        private bool _isTimeout = false;
        private int _timeoutSecond = 10;
        private Thread _timerThread = null;
    }
}
