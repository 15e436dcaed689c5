using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Threading;
using HousePostBaseManager;

namespace HouseClient
{
    /// <summary>
    /// 发布队列：按网站账号排队发布、刷新、删除房源。每个账号一个后台线程，依次做：
    /// 没有登录（或登录已失效）时先登录，再逐条交给该网站的发布类，等它给出结果后做下一条。
    /// 发布的结果记入本地数据库的 HousePostTable（发布历史读它）。
    /// 网站要验证码时交给 UserInputImageCode（界面弹出输入框，用户输入后交给 args.Sender.InputImageCodeCallback）。
    /// </summary>
    public class PostHouseDataManager
    {
        private enum JobKind
        {
            Post,
            Refresh,
            Delete
        }

        private class Job
        {
            public JobKind Kind;
            public HouseData House;
            public DateTime? Time;
        }

        private static readonly PostHouseDataManager _instance = new PostHouseDataManager();

        private readonly object _sync = new object();
        private readonly Dictionary<SiteUserInfo, Queue<Job>> _queues = new Dictionary<SiteUserInfo, Queue<Job>>();
        private readonly Dictionary<SiteUserInfo, HousePostBase> _posters = new Dictionary<SiteUserInfo, HousePostBase>();
        private readonly List<SiteUserInfo> _running = new List<SiteUserInfo>();

        public PostHouseDataManager()
        {
            CreatePoster = CreateManager.Create;
            ItemTimeout = TimeSpan.FromMinutes(10);
        }

        public static PostHouseDataManager Instance
        {
            get { return _instance; }
        }

        /// <summary>网站要求输入验证码时调用（在发布线程上）。</summary>
        public Action<InputImageCodeArgs> UserInputImageCode;

        /// <summary>一条房源做完：账号、房源、结果。</summary>
        public Action<SiteUserInfo, HouseData, HousePostStatus> ItemCompleted;

        /// <summary>由网站键名建发布类。</summary>
        public Func<string, HousePostBase> CreatePoster;

        /// <summary>等一条房源（或一次登录）结果的最长时间，含用户输入验证码的时间。</summary>
        public TimeSpan ItemTimeout;

        /// <summary>
        /// 把 houses 排进每个账号的发布队列。postTime 不为 null 时第一条到该时间才发，
        /// 设置了定时发布间隔（PostMinute）时之后每条相隔该分钟数。
        /// </summary>
        public void AddPostInfo(List<SiteUserInfo> users, List<HouseData> houses, DateTime? postTime)
        {
            int minute = PostEnableSiteManage.Instance.PostMinute;
            foreach (SiteUserInfo user in users)
            {
                DateTime? time = postTime;
                foreach (HouseData house in houses)
                {
                    Enqueue(user, new Job { Kind = JobKind.Post, House = house, Time = time });
                    if (time != null && minute > 0)
                    {
                        time = time.Value.AddMinutes(minute);
                    }
                }
            }
        }

        /// <summary>
        /// 把 houses 排进每个账号的刷新队列（到 refreshTime 才刷新）。房源在网站上的编号取 RefreshId，
        /// 没有时取该账号最近一次发布成功记下的编号。
        /// </summary>
        public void AddRefreshInfo(List<SiteUserInfo> users, List<HouseData> houses, DateTime refreshTime)
        {
            AddJobs(users, houses, JobKind.Refresh, refreshTime);
        }

        /// <summary>
        /// 刷新的时间：刷新设置（预约刷新）中今天还没有到的时刻；没有设置时为 DateTime.MinValue（马上刷新）。
        /// </summary>
        public List<DateTime> GetRefreshTimes()
        {
            List<DateTime> times = new List<DateTime>();
            DateTime now = HouseGlobal.SrvDateTime;
            List<Size> setting = PostEnableSiteManage.Instance.RefreshTimes;
            foreach (Size time in setting)
            {
                DateTime at = now.Date.AddHours(time.Width).AddMinutes(time.Height);
                if (at > now)
                {
                    times.Add(at);
                }
            }
            times.Sort();
            if (setting.Count == 0)
            {
                times.Add(DateTime.MinValue);
            }
            return times;
        }

        /// <summary>
        /// 把 houses 排进每个账号的删除队列，编号的取法同刷新。
        /// </summary>
        public void AddDeleteInfo(List<SiteUserInfo> users, List<HouseData> houses)
        {
            AddJobs(users, houses, JobKind.Delete, DateTime.MinValue);
        }

        private void AddJobs(List<SiteUserInfo> users, List<HouseData> houses, JobKind kind, DateTime time)
        {
            foreach (SiteUserInfo user in users)
            {
                foreach (HouseData house in houses)
                {
                    Enqueue(user, new Job { Kind = kind, House = house, Time = time });
                }
            }
        }

        private void Enqueue(SiteUserInfo user, Job job)
        {
            lock (_sync)
            {
                Queue<Job> queue;
                if (!_queues.TryGetValue(user, out queue))
                {
                    queue = new Queue<Job>();
                    _queues[user] = queue;
                }
                queue.Enqueue(job);
            }
        }

        /// <summary>
        /// 开始做排好的工作：每个有工作、还没有在做的账号起一个线程。
        /// </summary>
        public void DoPost()
        {
            lock (_sync)
            {
                foreach (KeyValuePair<SiteUserInfo, Queue<Job>> item in _queues)
                {
                    if (item.Value.Count > 0 && !_running.Contains(item.Key))
                    {
                        SiteUserInfo user = item.Key;
                        _running.Add(user);
                        PostThreadManager.Instace.GetUseThread(delegate { Work(user); }, user);
                    }
                }
            }
        }

        /// <summary>
        /// 该账号的发布类（同一账号一直用同一个，登录状态和 Cookie 留在其中）。
        /// </summary>
        public HousePostBase GetPoster(SiteUserInfo user)
        {
            lock (_sync)
            {
                HousePostBase poster;
                if (!_posters.TryGetValue(user, out poster))
                {
                    poster = CreatePoster(user.SiteName);
                    if (poster == null)
                    {
                        return null;
                    }
                    poster.CurrentSiteUser = user;
                    poster.UserInputImageCode = OnInputImageCode;
                    _posters[user] = poster;
                }
                return poster;
            }
        }

        private void OnInputImageCode(InputImageCodeArgs args)
        {
            Action<InputImageCodeArgs> handler = UserInputImageCode;
            if (handler != null)
            {
                handler(args);
            }
        }

        /// <summary>
        /// 登录该账号（在调用的线程上，等到结果或超时），已登录且仍有效时不再登录。
        /// </summary>
        public bool Login(SiteUserInfo user, out string message)
        {
            return Login(user, null, out message);
        }

        /// <summary>
        /// 同 Login，这次登录中网站要的验证码交给 inputImageCode（为 null 时交给 UserInputImageCode）。
        /// </summary>
        public bool Login(SiteUserInfo user, Action<InputImageCodeArgs> inputImageCode, out string message)
        {
            message = string.Empty;
            HousePostBase poster = GetPoster(user);
            if (poster == null)
            {
                message = "不支持该网站：" + user.SiteName;
                return false;
            }
            if (poster.IsLogin && poster.CheckLogin())
            {
                return true;
            }
            bool result = false;
            string msg = "登录超时";
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                poster.UserInputImageCode = inputImageCode ?? OnInputImageCode;
                try
                {
                    poster.Login(user.UserName, user.Password, delegate(bool isLogin, string text)
                    {
                        result = isLogin;
                        msg = text;
                        done.Set();
                    });
                    done.WaitOne(ItemTimeout);
                }
                finally
                {
                    poster.UserInputImageCode = OnInputImageCode;
                }
            }
            message = msg ?? string.Empty;
            return result;
        }

        private void Work(SiteUserInfo user)
        {
            try
            {
                while (true)
                {
                    Job job;
                    lock (_sync)
                    {
                        Queue<Job> queue = _queues[user];
                        if (queue.Count == 0)
                        {
                            _running.Remove(user);
                            return;
                        }
                        job = queue.Dequeue();
                    }
                    if (job.Time != null && job.Time.Value > HouseGlobal.SrvDateTime)
                    {
                        Thread.Sleep(job.Time.Value - HouseGlobal.SrvDateTime);
                    }
                    HousePostStatus status;
                    try
                    {
                        string message;
                        if (!Login(user, out message))
                        {
                            status = new HousePostStatus(false, "登录失败：" + message);
                        }
                        else
                        {
                            status = RunJob(GetPoster(user), user, job);
                        }
                        if (job.Kind == JobKind.Post)
                        {
                            SaveResult(user, job.House, status);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Error("PostHouseDataManager " + user.SiteName + " " + user.UserName, ex);
                        status = new HousePostStatus(false, ex.Message);
                    }
                    Action<SiteUserInfo, HouseData, HousePostStatus> handler = ItemCompleted;
                    if (handler != null)
                    {
                        handler(user, job.House, status);
                    }
                }
            }
            finally
            {
                lock (_sync)
                {
                    _running.Remove(user);
                }
            }
        }

        private HousePostStatus RunJob(HousePostBase poster, SiteUserInfo user, Job job)
        {
            string refId = job.House.RefreshId;
            if (string.IsNullOrEmpty(refId) || job.Kind == JobKind.Post)
            {
                refId = LastPostedId(user, job.House);
            }
            switch (job.Kind)
            {
                case JobKind.Refresh:
                    return Run(delegate(Action<HousePostStatus> done) { poster.BeginRefresh(job.House, refId, done); });
                case JobKind.Delete:
                    return Run(delegate(Action<HousePostStatus> done) { poster.BeginDelete(job.House, refId, done); });
                default:
                    if (job.House.IsAutoDelete && !string.IsNullOrEmpty(refId))
                    {
                        Run(delegate(Action<HousePostStatus> done) { poster.BeginDelete(job.House, refId, done); });
                    }
                    return Run(delegate(Action<HousePostStatus> done) { poster.BeginPost(job.House, done); });
            }
        }

        /// <summary>
        /// 开始一条工作并等它的结果（或超时）。
        /// </summary>
        private HousePostStatus Run(Action<Action<HousePostStatus>> start)
        {
            HousePostStatus result = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                start(delegate(HousePostStatus status)
                {
                    result = status;
                    done.Set();
                });
                if (!done.WaitOne(ItemTimeout))
                {
                    return new HousePostStatus(false, "网站长时间没有响应");
                }
            }
            return result;
        }

        /// <summary>
        /// 该账号最近一次发布成功时网站给的房源编号，没有时为空串。
        /// </summary>
        private static string LastPostedId(SiteUserInfo user, HouseData house)
        {
            if (user.WebSite == null)
            {
                return string.Empty;
            }
            object id = DbHelper.ExecuteScalar("SELECT [DataId] FROM [HousePostTable] WHERE [HouseId]=@HouseId AND [SiteId]=@SiteId AND [AccountName]=@AccountName AND [SuccType]=1 ORDER BY [PostTime] DESC, [Id] DESC LIMIT 1",
                new SQLiteParameter("@HouseId", house.DbId),
                new SQLiteParameter("@SiteId", user.WebSite.SiteId),
                new SQLiteParameter("@AccountName", user.UserName));
            return id == null || id == DBNull.Value ? string.Empty : id.ToString();
        }

        /// <summary>
        /// 发布结果记入 HousePostTable：成功时 Url 为房源在网站上的地址，失败时为原因。
        /// </summary>
        private static void SaveResult(SiteUserInfo user, HouseData house, HousePostStatus status)
        {
            DbHelper.ExecuteNonQuery("INSERT INTO [HousePostTable] ([HouseId],[UserId],[SiteId],[AccountName],[Title],[Url],[DataId],[PostTime],[SuccType]) VALUES (@HouseId,@UserId,@SiteId,@AccountName,@Title,@Url,@DataId,@PostTime,@SuccType)",
                new SQLiteParameter("@HouseId", house.DbId),
                new SQLiteParameter("@UserId", HouseGlobal.CurrentUser == null ? 0 : HouseGlobal.CurrentUser.UserId),
                new SQLiteParameter("@SiteId", user.WebSite == null ? 0 : user.WebSite.SiteId),
                new SQLiteParameter("@AccountName", user.UserName),
                new SQLiteParameter("@Title", house.Title),
                new SQLiteParameter("@Url", status.IsSuccess ? status.Url : status.Message),
                new SQLiteParameter("@DataId", status.RefId),
                new SQLiteParameter("@PostTime", HouseGlobal.SrvDateTime),
                new SQLiteParameter("@SuccType", status.IsSuccess ? 1 : 0));
        }
    }
}
