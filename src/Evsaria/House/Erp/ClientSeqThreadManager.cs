/*
 * Schedules two background jobs, SeqThread_GetRemind and SeqThread_GetTask, on one
 * SequentialThread. Start appends both and then starts it, so each job runs once right away and
 * then on its own interval; Stop aborts the thread.
 */
using System.Web;
using HouseClient;

namespace Evsaria.House.Erp
{
    public class ClientSeqThreadManager
    {
        private SequentialThread _sequentialThread = new SequentialThread();

        public void Start()
        {
            // 获取系统消息任务
            this._sequentialThread.Append(new SeqThread_GetRemind());
            // 获取待确定工作任务
            this._sequentialThread.Append(new SeqThread_GetTask());

            // 启动线程
            this._sequentialThread.Start();
        }

        public void Stop()
        {
            this._sequentialThread.Stop();
        }
    }
}
