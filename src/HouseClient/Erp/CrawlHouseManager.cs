using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 采集(下载)房源的主窗口部分
    /// </summary>
    public class CrawlHouseManager
    {
        /// <summary>
        /// 显示采集记录:下载保存的房源进入主窗口的房源列表(mainTab的第一页),切换到该页
        /// </summary>
        public static void AddTabCrawlHisotry()
        {
            Form mainForm = HouseClientHelper.MainFormShell.MainForm;
            if (mainForm == null)
            {
                return;
            }
            mainForm.Invoke(new MethodInvoker(() =>
            {
                Control[] found = mainForm.Controls.Find("mainTab", true);
                TabControl mainTab = found.Length > 0 ? found[0] as TabControl : null;
                if (mainTab != null && mainTab.TabPages.Count > 0)
                {
                    mainTab.SelectedIndex = 0;
                }
            }));
        }
    }
}
