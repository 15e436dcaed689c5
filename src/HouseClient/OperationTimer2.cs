/*
 * Runs a caller's delegate on a worker thread while a second thread sleeps for the timeout, and
 * blocks the caller by polling two flags until one is set. Work sets _workEnd once the handler
 * returns or throws, and Timer sets _isTimeout after its sleep. Do then aborts both threads and
 * runs the timeout handler only when the work flag is still unset.
 */
using System.Threading;

namespace HouseClient
{
    /// <summary>
    /// 执行并控制操作的超时
    /// </summary>
    public class OperationTimer2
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
            OperationTimer2 a = new OperationTimer2();

            a._workEndHandler = workEndHandler;
            a._workThread = new Thread(a.Work);

            a._timeoutSecond = timeoutSecond;
            a._timeoutHandler = timeoutHandler;
            a._timerThread = new Thread(a.Timer);

            a._workThread.Start();
            a._timerThread.Start();

            // Checks the flags every 100 ms, so Do returns up to about 100 ms after either flag is
            // set; with timeoutSecond 10 the wait lasts at most roughly 10.1 seconds.
            while (true)
            {
                //如果方法结束
                if (a._workEnd)
                    break;

                //如果超时
                if (a._isTimeout)
                    break;

                // 释放CPU
                System.Threading.Thread.Sleep(100);
            }

            //终结两个线程
            a.Stop();
            // _workEnd decides the outcome, not _isTimeout: if both flags are set, the work counts
            // as finished and no timeout handler runs.
            if (!a._workEnd)
                a.DoTimeout();
        }
        #endregion

        /// <summary>
        /// 执行一个超时定时器
        /// </summary>
        private void Timer()
        {
            try
            {
                // Seconds become milliseconds, e.g. 10 becomes 10000.
                Thread.Sleep(_timeoutSecond * 1000);
                _isTimeout = true;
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
                _workEndHandler.Invoke();
            }
            catch
            {
            }
            // Set even when the handler throws, so an exception counts as completion rather than a
            // timeout.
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
        private OperationTimerDelegate _workEndHandler = null;
        private bool _workEnd = false;
        private Thread _workThread = null;
        private OperationTimerDelegate _timeoutHandler = null;
        private bool _isTimeout = false;
        private int _timeoutSecond = 10;
        private Thread _timerThread = null;
    }
}
