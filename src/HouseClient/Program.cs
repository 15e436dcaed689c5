/*
 * Starts the desktop client. It first installs global exception handlers. When no login form
 * exists yet, it may run an upgrade check behind a modal mask form. It then returns early if
 * DddWebbrowserManager.ProcesContinue or the arguments say so, clears old database files, prepares
 * temp folders, and runs the login form as the message loop. The updater calls CheckUpdater back
 * with its result. CheckUpdater either starts the upgrade and ends the process, or closes the mask
 * so startup goes on. Exit shuts down the browser manager and then ends the process outright.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;  
using System.Diagnostics;  

namespace HouseClient
{
    using HouseClient.Updater;

    public static partial class Program
    {
        /// <summary>
        /// Kept in a field so CheckUpdater, which the updater calls back, can reach the mask form
        /// and close it; it stays null when no check runs.
        /// </summary>
        static CheckUpgradeFrom checkUpgradeFrom = null;
        private const int WS_SHOWNORMAL = 1;
        private static ClientLoginForm clientLoginForm = null;
        // 这里的[STAThread]不可删除！

        [DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindow", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Passed to ShowWindow so a minimized window is restored before it is switched to.
        /// </summary>
        private const int SW_RESTORE = 5;
        [DllImport("user32.dll ", SetLastError = true)]
        private static extern void SwitchToThisWindow(IntPtr hWnd, bool fAltTab);  
        [STAThread]
        static void Main(string[] args)
        {
            Run(args);
        }
        public static void Run(string[] args)
        {
            // Both handlers are attached before any form is created, so errors on the UI thread
            // and on other threads reach HandleException.
            Application.ThreadException += new ThreadExceptionEventHandler(ApplicationThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomainUnhandledException);
            Application.SetCompatibleTextRenderingDefault(false);
            // The login form is only set later in this method, so the update check runs only the
            // first time Run gets this far.
            if (clientLoginForm == null)
            {
                Updater(args);
            }
            // If ProcesContinue is false, Run stops here. If it is true but Esc matches, Run also
            // stops without the login form. For example, the arguments {"--type=PPAPI"} make Esc
            // return true.
            if (DddWebbrowserManager.ProcesContinue(args))
            {

                if (Esc(args))
                {
                    return;
                }
            }
            else
            {
                return;
            }
            DeleteBadDB();
            CreateCurrentPathTempDirectory();
            clientLoginForm = new ClientLoginForm();
            Application.Run(clientLoginForm);
            // Reached only after Application.Run returns, which happens when the login form's
            // message loop ends.
            Partner.Obletix.Task.Common.PSVManager.Stop();
        }
        private static bool Esc(string[] args)
        {
            // Only the first argument is checked, in lower case; null or empty arguments give
            // false.
            if (args != null && args.Length > 0 && !string.IsNullOrEmpty(args[0]) && args[0].ToLower().Contains("ppapi"))
            {
                return true;
            }
            return false;
        }
        private static void Updater(string[] args)
        {
            // When this marker file exists, ZalvavanHost.Init runs and no upgrade check is made.
            if (File.Exists(Path.Combine(HouseCommon.CityManager.CurrentPath, "notupgrade.txt")))
            {
                //不升级
                ZalvavanHost.Init();
                return;
            }
            // With any command-line arguments, no check runs and no mask is shown.
            if (args == null || args.Length == 0)
            {
                //如果有新版本，显示升级蒙板
                //如果没有升级很快，将显示蒙板0.2秒，否则将一直显示蒙板
                checkUpgradeFrom = new CheckUpgradeFrom();
                UpdaterManager.StartUpdater(CheckUpdater);
                // ShowDialog blocks startup until CheckUpdater sets the DialogResult or the
                // process exits.
                checkUpgradeFrom.ShowDialog();
            }           
        }
        

        public static void CheckUpdater(bool needUpgrade)
        {
            try
            {
                LogManager.Error("CheckUpdater start...");
                System.Threading.Thread.Sleep(200);
                if (needUpgrade)
                {
                    LogManager.Error("CheckUpdater needUpgrade.");
                    UpdaterManager.StartUpdater();
                    // Ends the process, so the login form is never shown after an upgrade starts.
                    Program.Exit();

                }
                else
                {
                    LogManager.Error("CheckUpdater no needUpgrade.");
                    if (checkUpgradeFrom != null)
                    {
                        // Invoke runs the close on the mask form's own thread. Setting
                        // DialogResult on a modal form closes it and makes ShowDialog return.
                        checkUpgradeFrom.Invoke(new MethodInvoker(() =>
                        {
                            checkUpgradeFrom.Visible = false;
                            checkUpgradeFrom.DialogResult = DialogResult.OK;
                        }));
                    }
                }
            }
            catch (Exception exp)
            {
                LogManager.Error("Program.CheckUpdater error", exp);
            }
        }

        private static void DeleteBadDB()
        {
            // The marker file holds a directory path. Only .s3db files whose path contains
            // "nethousedb" are deleted. The marker is removed only when that directory exists;
            // otherwise it stays and is read again on the next start.
            string autodelPath = System.IO.Path.Combine( HouseCommon.CityManager.ZalvavanPath, "autodelete.txt");
            if (System.IO.File.Exists(autodelPath))
            {
                string userPath = System.IO.File.ReadAllText(autodelPath);
                if (System.IO.Directory.Exists(userPath))
                {
                    string[] files = System.IO.Directory.GetFiles(userPath, "*.s3db");
                    foreach (string db in files)
                    {
                        if (db.Contains("nethousedb"))
                        {
                            System.IO.File.Delete(db);
                        }
                    }
                    System.IO.File.Delete(autodelPath);
                }
            }
        }
        private static void CreateCurrentPathTempDirectory()
        {
            string tempdir = System.IO.Path.Combine(HouseCommon.CityManager.CurrentPath, "temp");
            // A plain file named temp would stop CreateDirectory, so it is deleted first; the same
            // steps then run for ZalvavanPath.
            if (System.IO.File.Exists(tempdir))
            {
                System.IO.File.Delete(tempdir);
            }
            if (!System.IO.Directory.Exists(tempdir))
            {
                System.IO.Directory.CreateDirectory(tempdir);
            }
            tempdir = Path.Combine(HouseCommon.CityManager.ZalvavanPath, "temp");
            if (File.Exists(tempdir))
            {
                File.Delete(tempdir);
            }
            if (!Directory.Exists(tempdir))
            {
                Directory.CreateDirectory(tempdir);
            }
        }
        private static void HandleRunningInstance(Process instance)
        {
            SetForegroundWindow(instance.MainWindowHandle);
        }
        private static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // ThreadAbortException is filtered out so an aborted thread shows no error dialog.
            if (!(e.Exception is ThreadAbortException))
            {
                HandleException(e.Exception);
            }
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (!(e.ExceptionObject is ThreadAbortException))
            {
                HandleException((Exception)e.ExceptionObject);
            }
        }
        private static void HandleException(Exception e)
        {
            // The using block disposes the error dialog once the user closes it.
            using (ErrorForm f = new ErrorForm())
            {
                f.SetException(e);
                f.ShowDialog();
            }
        }
        public static void Exit()
        {
            try
            {
                // Any failure in Shutdown is ignored, so Environment.Exit is always reached.
                DddWebbrowserManager.Shutdown();
            }
            catch
            {
            }
            Environment.Exit(0);//关闭此客户端成功但是原来使用的Application.Exit()关闭不会成功
        }

        public static void ShowWindowForAnycase(string title)
        {
            try
            {
            // With a null class name, FindWindow matches by window title alone; the handle is then
            // restored and brought to the front.
            IntPtr xx = FindWindow(null, title);
            ShowWindow(xx, SW_RESTORE);
            SwitchToThisWindow(xx, true);  
            }
            catch (EntryPointNotFoundException)
            {
                // Mono 的 user32 没有这几个函数，窗口已在前台
            }
        }  
    }
}
