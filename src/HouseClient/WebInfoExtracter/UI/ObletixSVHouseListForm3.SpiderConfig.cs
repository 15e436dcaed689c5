using System;

namespace HouseClient.WebInfoExtracter.UI
{
    /// <summary>
    /// 个人房源窗口的“采集设置”：选择提醒哪些网站的哪类房源。
    /// </summary>
    public partial class ObletixSVHouseListForm3
    {
        public void SpiderConfig_Click(object sender, EventArgs e)
        {
            using (WebsiteConfigForm form = new WebsiteConfigForm())
            {
                form.ShowDialog();
            }
        }
    }
}
