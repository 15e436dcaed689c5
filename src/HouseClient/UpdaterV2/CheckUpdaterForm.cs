/*
 * Dialog that shows the local and server versions, the updater thread's last and next check times,
 * and a log of UpdaterManager messages. It lets the user start an incremental or a full upgrade.
 * The constructor fills the labels and subscribes to the static UpdaterManager.OutputMsgHandler;
 * FormClosed detaches the handler so the event stops calling into the closed form. Either upgrade
 * button hands over to UpdaterManager.StartUpdater and ends the process.
 */
using System;
using System.Windows.Forms;
using HouseCommon;
using HouseClient.UpdaterV2;

namespace HouseClient.UpdaterV2
{
    /// <summary>
    /// 客户端更新程序
    /// </summary>
    public partial class CheckUpdaterForm : Form
    {
        public CheckUpdaterForm()
        {
            InitializeComponent();
            // Height 230 hides the check-time label and the log box below it. Clicking the
            // server-version label grows the form to 500 to show them.
            this.Height = 230;
            
            this.Icon = HousePostCommon.ResourceLib.ResourceManager.Icon;
            LoadData1();
            LoadData();
            UpdaterV2.UpdaterManager.OutputMsgHandler += new Action<string>(OutputAutoDownloaderMsg);
        }

        /// <summary>
        /// 查看最新版本
        /// </summary>
        private void LoadData()
        {
            // The button stays disabled unless the server returns a LastVersion different from the
            // local ClientVersion. Any difference counts, and a null config or an exception leaves
            // it disabled.
            but_Updater.Enabled = false;
            lab_ServerVersion.Text = String.Empty;
            lab_ClientVersion.Text = String.Format("当前版本号： {0},{1}", SystemSettingManager.Setting.ClientVersion, SystemSettingManager.Setting.UpdaterVersion);
            try
            {
                var updaterConfig = UpdaterManager.GetUpdaterConfig();
                if (updaterConfig != null)
                {
                    lab_ServerVersion.Text = String.Format("最新版本号： {0},{1}", updaterConfig.LastVersion, updaterConfig.UpdaterVersion);
                    if (SystemSettingManager.Setting.ClientVersion == updaterConfig.LastVersion)
                    {
                        but_Updater.Enabled = false;
                        but_Updater.Text = "最新版本";
                    }
                    else but_Updater.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("Updater error.", ex);
                lab_ServerVersion.Text = "最新版本号： 获取失败";
            }
        }

        /// <summary>
        /// 升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_Updater_Click(object sender, EventArgs e)
        {
            Updater(false);
        }

        /// <summary>
        /// 重新升级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void but_UpdaterAll_Click(object sender, EventArgs e)
        {
            Updater(true);
        }

        /// <summary>
        /// 升级函数
        /// </summary>
        /// <param name="updaterAll"></param>
        private void Updater(bool updaterAll)
        {
            long clientVersion = 0;
            try
            {
                DialogResult dialogResult = MessageBox.Show("升级将关闭程序，您确认要继续吗?", "升级", MessageBoxButtons.OKCancel); 
                if (dialogResult != DialogResult.OK) return;

                // This is the only difference from a normal upgrade: the stored client version is
                // saved as 0 before the updater starts.
                if (updaterAll)
                {
                    clientVersion = SystemSettingManager.Setting.ClientVersion;
                    SystemSettingManager.Setting.ClientVersion = 0;
                    SystemSettingManager.SaveMainProgramVersion(SystemSettingManager.Setting.ClientVersion);
                }

                UpdaterManager.StartUpdater();
                // Exits the process immediately on success, so the form's normal closing handlers
                // never run.
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                SystemSettingManager.Setting.ClientVersion = clientVersion;
                LogManager.Error("Updater error.", ex);
                MessageBox.Show("升级失败，请联系客服.");
            }
        }

        private void lab_ServerVersion_Click(object sender, EventArgs e)
        {
            this.Height = 500;
        }


        private void LoadData1()
        {
            this.label_checkCycle.Text = String.Format("上一次检查时间：{0}\r\n下一次检查时间：{1}", UpdaterManager.UpdaterThread.LastCheckUpgradeTime, UpdaterManager.UpdaterThread.NextCheckUpgradeTime);
        }

        private void CheckUpdaterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so this detaches the one added in the constructor.
            UpdaterManager.OutputMsgHandler -= new Action<string>(OutputAutoDownloaderMsg);
        }

        public void OutputAutoDownloaderMsg(string msg)
        {
            // Invoke runs the update on the form's UI thread and blocks the caller until it
            // finishes, so messages may be raised from background threads. Each message also
            // refreshes the check times.
            this.Invoke((MethodInvoker)(() =>
            {
                textBox_AutoDownloadLog.AppendText(msg);
                textBox_AutoDownloadLog.AppendText(Environment.NewLine);
                LoadData1();
            }));
        }
    }
}
