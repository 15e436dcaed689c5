/*
 * Shows the installed and latest versions, lets the user start a normal or full upgrade, and
 * displays messages from the V2 updater. The constructor reads the check times and versions, then
 * subscribes OutputAutoDownloaderMsg to UpdaterManager.OutputMsgHandler, and FormClosed removes
 * that subscription. Each incoming message is appended to the log box and refreshes the check
 * times. An upgrade asks for confirmation, may zero and save the client version, starts the
 * updater and then ends the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using HouseClient.UpdaterV2;
using HouseClient.UpdaterV2.AutoDownload;

namespace HouseClient.Updater
{
    public partial class CheckUpdaterForm : Form
    {
        public CheckUpdaterForm()
        {
            InitializeComponent();
            // A height of 230 cuts the form off above the check-time label (y 251) and the log box
            // (y 310); clicking the latest-version label sets 500 to reveal them.
            this.Height = 230;
            this.Icon = ResourceManager.Icon;
            LoadData1();
            LoadData();
            HouseClient.UpdaterV2.UpdaterManager.OutputMsgHandler += new Action<string>(OutputAutoDownloaderMsg);
        }

        private void LoadData()
        {
            // The button starts disabled and is enabled only when a config is fetched and its
            // LastVersion differs from the local ClientVersion; a null config leaves the server
            // label empty.
            this.but_Updater.Enabled = false;
            this.lab_ServerVersion.Text = string.Empty;
            this.lab_ClientVersion.Text = string.Format("当前版本号： {0},{1}", HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion, HouseClient.UpdaterV2.SystemSettingManager.Setting.UpdaterVersion);
            try
            {
                var config = HouseClient.UpdaterV2.UpdaterManager.GetUpdaterConfig();
                if (config != null)
                {
                    this.lab_ServerVersion.Text = string.Format("最新版本号： {0},{1}", config.LastVersion, config.UpdaterVersion);
                    if (HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion == config.LastVersion)
                    {
                        this.but_Updater.Enabled = false;
                        this.but_Updater.Text = "最新版本";
                    }
                    else
                    {
                        this.but_Updater.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed fetch is logged and shown in the label, and the button stays disabled.
                LogManager.Error("Updater error.", ex);
                this.lab_ServerVersion.Text = "最新版本号： 获取失败";
            }
        }
        /// <summary>
        /// 升级
        /// </summary>
        private void but_Updater_Click(object sender, EventArgs e)
        {
            Updater(false);
        }

        private void but_UpdaterAll_Click(object sender, EventArgs e)
        {
            Updater(true);
        }

        private void Updater(bool updaterAll)
        {
            // Holds the version from before a full upgrade zeroes it, so the catch can put the
            // in-memory setting back.
            long v = 0;
            try
            {
                if (System.Windows.Forms.DialogResult.OK != System.Windows.Forms.MessageBox.Show("升级将关闭程序，您确认要继续吗?", "升级", MessageBoxButtons.OKCancel))
                {
                    return;
                }
                if (updaterAll)
                {
                    v = HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion;
                    // A full upgrade sets the client version to 0 and saves it before the updater
                    // starts; a normal upgrade leaves it unchanged.
                    HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion = 0;
                    HouseClient.UpdaterV2.SystemSettingManager.SaveMainProgramVersion(HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion);
                }
                HouseClient.UpdaterV2.UpdaterManager.StartUpdater();
                // Shutdown errors are swallowed so that Environment.Exit still ends the process.
                try
                {
                    DddWebbrowserManager.Shutdown();
                }
                catch
                {
                }
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                HouseClient.UpdaterV2.SystemSettingManager.Setting.ClientVersion = v;
                LogManager.Error("Updater error.", ex);
                System.Windows.Forms.MessageBox.Show("升级失败，请联系客服.");
            }
        }

        private void lab_ServerVersion_Click(object sender, EventArgs e)
        {
            this.Height = 500;
        }


        void LoadData1()
        {
            // With no updater thread, the label keeps its designer text.
            if (HouseClient.UpdaterV2.UpdaterManager.UpdaterThread == null)
            {
                return;
            }
            label_checkCycle.Text = string.Format("上一次检查时间：{0}\r\n下一次检查时间：{1}", HouseClient.UpdaterV2.UpdaterManager.UpdaterThread.LastCheckUpgradeTime, HouseClient.UpdaterV2.UpdaterManager.UpdaterThread.NextCheckUpgradeTime);
        }

        private void CheckUpdaterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing a new delegate instance works because delegate equality compares target and
            // method, so this detaches the handler added in the constructor.
            HouseClient.UpdaterV2.UpdaterManager.OutputMsgHandler -= new Action<string>(OutputAutoDownloaderMsg);
        }

        public void OutputAutoDownloaderMsg(string msg)
        {
            // Invoke runs the update on the form's UI thread and blocks the caller until it
            // finishes, so messages can be raised from any thread.
            this.Invoke(new MethodInvoker(delegate()
            {
                this.textBox_AutoDownloadLog.AppendText(msg);
                this.textBox_AutoDownloadLog.AppendText(Environment.NewLine);
                LoadData1();
            }));
        }
    }
}
