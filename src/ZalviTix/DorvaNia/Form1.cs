/*
 * Hosts a hidden IE browser that reloads a fixed listing page once a minute and logs each
 * navigation and page load to a text box. Do creates the form on the main form's thread. The
 * constructor wires the load handler and starts a background loop that sends each navigation back
 * to that thread.
 */
using HouseClient;
using HouseClientHelper;
using Partner.Obletix.Task.Common;
using System;
using System.Windows.Forms;

namespace ZalviTix.DorvaNia
{
    public partial class Form1 : Form
    {
        IDddWebBrowser _browser;
        public Form1()
        {
            
            InitializeComponent();
            _browser = DddWebbrowserManager.Create(panel_browser, BrowserType.IE, "about:blank");
            // Logs the length of the loaded HTML; a failure reading Html is logged instead of
            // thrown.
            _browser.LoadHtmlCompletedHandler += () =>
            {
                try
                {
                    OutputMsg("loadover:" + _browser.Html.Length);
                }
                catch (Exception ex)
                {
                    OutputMsg("loadover error:" + ex.ToString());
                }
            };
            PostThreadManager.Instace.GetUseThread(() =>
            {
                while (true)
                {
                    try
                    {
                        string url = "https://sz.58.com/zufang/0/?PGTID=0d300008-0000-4fa3-3c21-e3d699325de0&ClickID=2";
                        OutputMsg("nav:" + url);
                        // Nav runs through Invoke on the main form's thread, as WinForms controls
                        // require, while the loop thread waits for it.
                        MainFormShell.MainForm.Invoke(new MethodInvoker(() =>
                        {
                            _browser.Nav(url);
                        }));
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                    }
                    catch (System.Exception ex)
                    {
                        OutputMsg("nav error:" + ex.ToString());
                    }
                    // Waits 60000 ms, so there is one navigation per minute, including after an
                    // error.
                    System.Threading.Thread.Sleep(60000);
                }
            }, null);
        }


        void OutputMsg(string msg)
        {
            MainFormShell.MainForm.Invoke(new MethodInvoker(() =>
            {
                // Clears the box once it holds more than 100 lines. Each message is also sent to
                // the log with a Form1 prefix.
                if (textBox_Log.Lines.Length > 100)
                {
                    textBox_Log.Clear();
                }
                msg = DateTime.Now.ToString() + "-- " + msg;
                textBox_Log.AppendText(msg);
                textBox_Log.AppendText(Environment.NewLine);
                PSVManager.___Log("Form1:" + msg);
            }));
        }


        public static void Do()
        {
            MainFormShell.MainForm.Invoke(new MethodInvoker(() =>
            {
                Form1 form = new Form1();
                form.ShowInTaskbar = false;
                // The form is shown minimized and out of the taskbar, then hidden, so the browser
                // runs without a visible window.
                form.WindowState = FormWindowState.Minimized;
                form.Show();
                form.Visible = false;
            }));
        }

    }
}
