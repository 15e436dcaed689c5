namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 个人房源任务的间隔时间（秒）。
    /// </summary>
    public static class ObleTixGlobal
    {
        /// <summary>列表任务：每抓完一项后的间隔</summary>
        public static int TaskGlobalWorker_exectaskitem_intervalSeconds = 5;

        /// <summary>列表任务：每轮（每个网站各一项）之间的间隔</summary>
        public static int TaskGlobalWorker_exectask_intervalSeconds = 10;

        /// <summary>列表任务：每次领取任务之间的间隔</summary>
        public static int Execlisttask_everytime_intervalSeconds = 60;

        /// <summary>详细页任务：每次领取任务之间的间隔</summary>
        public static int Execinfotask_everytime_intervalSeconds = 30;
    }
}
