namespace Evsaria.House.Erp.Ui.Todo
{
    /// <summary>
    /// 记录所有待办的数量
    /// </summary>
    public class TodoCountCollection
    {
        //任务，待完成
        public int Task_TodoCount = 0;
        //任务，已完成
        public int Task_EndCount = 0;
        //提醒
        public int RemindCount = 0;
        public bool Have
        {
            get 
            {
                // True when any counter is positive; with negative counts the sum can hide a
                // positive one.
                return this.Task_TodoCount + this.Task_EndCount + this.RemindCount > 0;
            }
        }
    }
}
