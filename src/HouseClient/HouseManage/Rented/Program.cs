/*
 * Declares the static Main method, marked STAThread, as the program's entry point.
 */
using System;
using System.Windows.Forms;

namespace HouseClient.HouseManage.Rented
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
        }
    }
}
