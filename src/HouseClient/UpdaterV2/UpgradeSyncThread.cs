/*
 * Watches for an upgrade signal by polling the file upgradesync.out in the current path every two
 * seconds on a background thread. The file's first line is decoded as JSON and turned into an
 * UpgradeSyncInfo. If that info asks for Replace and its JumpTime is recent, the whole process
 * exits. UpgradeSyncInfo also converts itself to a Hashtable, and Parse reads the same keys back.
 */
using System;
using System.Collections;
using System.Threading;
using System.IO;
using HouseCommon;

namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 监控upgradesync.out
    /// </summary>
    public class UpgradeSyncThread
    {
        /// <summary>
        /// upgradesync.out文件
        /// </summary>
        public static string UpgradeSync_Out_FullName
        {
            get { return Path.Combine(HouseAreaManager.GetCurrentPath, "upgradesync.out"); }
        }

        /// <summary>
        /// Set by Start. Stop aborts this thread.
        /// </summary>
        private Thread _upgradeSyncThread = null;
        public UpgradeSyncThread()
        {
        }

        public void Start()
        {
            UpgradeLog.Info("UpgradeSyncThread start.");
            _upgradeSyncThread = new Thread(Do);
            // Background, so this thread alone does not keep the process alive.
            _upgradeSyncThread.IsBackground = true;
            _upgradeSyncThread.Start();
        }

        public void Stop()
        {
            try
            {
                // Any exception thrown by Abort is ignored.
                _upgradeSyncThread.Abort();
            }
            catch { }
        }

        public void Do()
        {
            // Runs until the process exits. Errors are logged, and the loop always sleeps 2000 ms
            // before the next poll.
            while (true)
            {
                try
                {
                    if (File.Exists(UpgradeSync_Out_FullName))
                    {
                        // Tries the read up to 3 times before giving up.
                        string jsonStr = this.ReadFile(UpgradeSync_Out_FullName, 3);
                        UpgradeSyncInfo info = UpgradeSyncInfo.Parse((Hashtable)JSON.JsonDecode(jsonStr));
                        UpdaterManager.OutputMsg("UpgradeSyncThread " + info.Oper + "." + info.JumpTime);
                        // Uses server time when a user is signed in, otherwise the local clock,
                        // the same rule the constructor uses for JumpTime.
                        DateTime now = HouseGlobal.CurrentUser == null ? DateTime.Now : HouseGlobal.SrvDateTime;
                        // Only a fresh signal counts. For example, with JumpTime 10:00:00, a check
                        // at 10:00:04 gives 10:00:05 > now and exits, while a check at 10:00:06
                        // ignores the stale signal.
                        if (info.Oper == UpgradeSyncOperEnum.Replace
                            && info.JumpTime.AddSeconds(5) > now)
                        {
                            UpgradeLog.Info("UpgradeSyncThread 收到升级Replace，退出主程序");
                            Environment.Exit(0);
                        }
                    }
                    else
                    {
                        UpdaterManager.OutputMsg("UpgradeSyncThread UpgradeSync_Out_FullName UnExists.");
                    }
                }
                catch (Exception ex)
                {
                    UpgradeLog.Error("UpgradeSyncThread error.", ex);
                }

                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Opens the file with FileShare.ReadWrite so the read works while another process holds it
        /// open, and returns only the first line. A failed try waits 500 ms and tries again; after
        /// times failures the last exception is thrown. With times 0 it returns an empty string.
        /// </summary>
        private string ReadFile(string f, int times)
        {
            string c = string.Empty;
            bool isOk = true;
            Exception e = null;
            for (int i = 0; i < times; i++)
            {
                try
                {
                    using (FileStream fs = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            c = sr.ReadLine();
                        }
                    }
                    isOk = true;
                }
                catch (Exception ex)
                {
                    isOk = false;
                    e = ex;
                    Thread.Sleep(500);
                    continue;
                }
                break;
            }

            if (!isOk)
            {
                throw e;
            }
            return c;
        }
    }

    public class UpgradeSyncInfo
    {
        public int ProcessId;
        public UpgradeSyncCheckEnum Check;
        public UpgradeSyncOperEnum Oper;
        public bool IsCheckOut
        {
            get
            {
                return this.Check == UpgradeSyncCheckEnum.CheckOut;
            }
        }

        /// <summary>
        /// 进度相关信息
        /// </summary>
        public string Progress;
        /// <summary>
        /// 响应时脉冲时间
        /// </summary>
        public DateTime JumpTime;

        /// <summary>
        /// Defaults are Wait, this process's id, empty Progress and the current time. Oper keeps
        /// the enum's zero value.
        /// </summary>
        public UpgradeSyncInfo()
        {
            this.Check = UpgradeSyncCheckEnum.Wait;
            this.ProcessId = System.Diagnostics.Process.GetCurrentProcess().Id;
            this.Progress = "";
            this.JumpTime = HouseGlobal.CurrentUser == null ? DateTime.Now : HouseGlobal.SrvDateTime;
        }

        /// <summary>
        /// Stores enums as ints and JumpTime as text, under the same keys that Parse reads.
        /// </summary>
        public Hashtable ToHashtable()
        {
            Hashtable t = new Hashtable();
            t["ProcessId"] = ProcessId;
            t["Check"] = (int)Check;
            t["Oper"] = (int)Oper;
            t["Progress"] = Progress;
            t["JumpTime"] = JumpTime.ToString();
            return t;
        }

        /// <summary>
        /// Every key must be present and well formed, or an exception is thrown. Do catches and
        /// logs it.
        /// </summary>
        public static UpgradeSyncInfo Parse(Hashtable t)
        {
            UpgradeSyncInfo info = new UpgradeSyncInfo();
            info.ProcessId = int.Parse(t["ProcessId"].ToString());
            info.Check = (UpgradeSyncCheckEnum)int.Parse(t["Check"].ToString());
            info.Oper = (UpgradeSyncOperEnum)int.Parse(t["Oper"].ToString());
            info.Progress = t["Progress"].ToString();
            info.JumpTime = DateTime.Parse(t["JumpTime"].ToString());
            return info;
        }

    }
}
