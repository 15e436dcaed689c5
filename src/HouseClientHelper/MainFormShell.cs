using System.Windows.Forms;

namespace HouseClientHelper
{
    /// <summary>
    /// 主窗口：主窗口建立时登记，其它部分经它回到界面线程（Invoke）
    /// </summary>
    public class MainFormShell
    {
        public static Form MainForm = null;
    }
}
