using System;
using System.Windows.Forms;
using HouseClient.WorkerRemind.UI;

namespace HouseClient.WorkerRemind
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Closing by the user only hides this form, so the message loop keeps running.
            Application.Run(new WorkerRemindConfigFrom());
        }
    }
}
