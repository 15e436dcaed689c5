/*
 * Base class for repeating background jobs: a subclass supplies the interval in minutes and the
 * work in Do, and may override NewThread, which defaults to false. Name is the runtime class name,
 * so SeqThread_GetRemind reports "SeqThread_GetRemind".
 */
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Properties;
using Evsaria.House.Erp.Resource;
using HouseClient;
using System.Management;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Evsaria.House.Erp
{
    /// <summary>
    /// 顺序线程项
    /// </summary>
    public abstract class SequentialThreadItem
    {
        /// <summary>
        /// 获取间隔时间
        /// </summary>
        public abstract int IntervalMinutes { get; }
        /// <summary>
        /// 实际要做的动作
        /// </summary>
        public abstract void Do();
        /// <summary>
        /// 当前动作是否为新建线程方式【默认false】
        /// </summary>
        public virtual bool NewThread { get { return false; } }
        /// <summary>
        /// 动作的名字，如初始化管理数据
        /// </summary>
        public string Name { get { return this.GetType().Name; } }

        /// <summary>
        /// Protected, so only subclasses can create instances.
        /// </summary>
        protected SequentialThreadItem()
        {

        }
    }
}
