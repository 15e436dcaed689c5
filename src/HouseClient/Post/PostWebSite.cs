using System;
using System.Collections.Generic;
using System.Drawing;

namespace HouseClient
{
    /// <summary>
    /// 一个发布网站：编号、名称、键名（CreateManager.Create 用的名字）、图标，以及用户在该网站的账号。
    /// </summary>
    public class PostWebSite
    {
        public PostWebSite()
        {
            Users = new List<SiteUserInfo>();
        }

        public int SiteId { get; set; }

        public string SiteName { get; set; }

        public string SiteKeyName { get; set; }

        /// <summary>网站图标，没有时为 null。</summary>
        public Image SiteImage { get; set; }

        /// <summary>该网站的服务到期时间，没有开通时为 DateTime.MinValue。</summary>
        public DateTime ServiceEndTime { get; set; }

        public List<SiteUserInfo> Users { get; private set; }
    }
}
