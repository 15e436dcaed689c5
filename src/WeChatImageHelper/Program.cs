using System;
using System.Windows.Forms;

namespace WeChatImageHelper
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new WeChatForm2(0));
        }
    }
}
