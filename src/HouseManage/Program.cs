/*
 * Starts the WinForms application on an STA thread and runs the rented-house list form as the main
 * window until it closes.
 */
using System;
using System.Windows.Forms;
using HouseClient.HouseManage.HasRentedHouse.UI;

namespace HouseManage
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
            Application.Run(new HasRentedHouseListForm());
        }
    }
}
