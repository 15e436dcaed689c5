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
            WorkerRemindManager.Init();
            // Closing by the user only hides this form; the program ends when it is hidden.
            WorkerRemindConfigFrom form = new WorkerRemindConfigFrom();
            form.VisibleChanged += (sender, e) => { if (!form.Visible) Application.Exit(); };
            Application.Run(form);
        }
    }
}
