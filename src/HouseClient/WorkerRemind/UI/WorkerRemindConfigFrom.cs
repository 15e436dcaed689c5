/*
 * Settings window for work reminders. On construction it hands the grid to DGVAllViewProxy to load
 * rows, then copies the saved switches and re-remind minutes from WorkerRemindConfig into the
 * controls. Save checks that the minutes are between 0 and 60, asking for confirmation when the
 * value is 0, stores them through DataAccess and calls WorkerRemindManager.Init so the background
 * thread starts or stops to match. When a user closes the window it is only hidden. Clicking the
 * status label makes this form receive the manager's periodic key dump.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gipmis.Client.Controls;

namespace HouseClient.WorkerRemind.UI
{
    public partial class WorkerRemindConfigFrom : Form
    {
        public Panel MainPanel
        {
            get { return mainPanel; }
        }

        public WorkerRemindConfigFrom()
        {
            InitializeComponent();
            
            HouseHelper.SetDoubleBuffered(dgv_All, true);

            Init();
        }

        private void Init()
        {
            try
            {
                DGVAllViewProxy.Init(this,dgv_All);
                DGVAllViewProxy.LoadData();

                this.checkBox_IsOpenRemind.Checked = WorkerRemindConfig.IsOpenRemind;
                this.checkBox_IsOpenVoiceRemind.Checked = WorkerRemindConfig.IsOpenVoiceRemind;

                // The voice option can only be used while reminders are on, which matches what the
                // checkbox click handler does later.
                checkBox_IsOpenVoiceRemind.Enabled = checkBox_IsOpenRemind.Checked;

                // LoadReremindMinute then clears the items and selects index 0, which holds the
                // same saved value, so the box still shows it.
                cmbox_ReremindMinute.Text = WorkerRemindConfig.ReremindMinute.ToString();
                LoadReremindMinute();
               
                this.mainPanel.BackColor = Color.White;
                this.lab_outmsg.Visible = true;
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Puts the saved value first and selects it, then offers 10 to 60 in steps of 10. With a
        /// saved value of 30, the list reads 30, 10, 20, 30, 40, 50, 60.
        /// </summary>
        private void LoadReremindMinute()
        {
            cmbox_ReremindMinute.Items.Clear();
            cmbox_ReremindMinute.Items.Insert(0, WorkerRemindConfig.ReremindMinute.ToString());
            cmbox_ReremindMinute.SelectedIndex = 0;

            for (int i = 1; i <= 6; i++)
            {
                cmbox_ReremindMinute.Items.Add(i * 10);
            }
        }

        private void dgv_All_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // The rectangle covers the row header area minus 4 pixels, so the 1-based row
                // number is drawn right-aligned inside it.
                Rectangle rectangle = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, dgv_All.RowHeadersWidth - 4, e.RowBounds.Height);

                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), dgv_All.RowHeadersDefaultCellStyle.Font, rectangle, dgv_All.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        /// <summary>
        /// The designer wires this to Click rather than CheckedChanged. The handler enables the
        /// voice option and the minutes box only while reminders are on.
        /// </summary>
        private void checkBox_IsOpenRemind_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox checkBox_IsOpenRemind = sender as CheckBox;

                checkBox_IsOpenVoiceRemind.Enabled = checkBox_IsOpenRemind.Checked;
                cmbox_ReremindMinute.Enabled = checkBox_IsOpenRemind.Checked;
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
            }
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                bool isOpenRemind = this.checkBox_IsOpenRemind.Checked;
                bool isOpenVoiceRemind = this.checkBox_IsOpenVoiceRemind.Checked;

                int reremindMinute = 0;

                // The typed text is parsed rather than the selected item, so values outside the
                // list are accepted. Non-numbers and negative values are rejected.
                if (!int.TryParse(cmbox_ReremindMinute.Text.Trim(), out reremindMinute) || reremindMinute < 0)
                {
                    MessageBox.Show("请输入正确的 '重新提醒时间' .");
                    return;
                }

                if (reremindMinute > 60)
                {
                    MessageBox.Show("'重新提醒时间' 不得多于60分钟."); 
                    return;
                }

                // Zero turns off re-reminding, so the user must confirm it.
                if (reremindMinute == 0)
                {
                    if (DialogResult.OK != MessageBox.Show("提醒时间为0,您确定不重新提醒吗?", "确认", MessageBoxButtons.OKCancel))
                    {
                        return;
                    }
                }

                DataAccess.SaveConfig(isOpenRemind, isOpenVoiceRemind, reremindMinute);

                // Init reloads the saved config and starts or stops the reminder thread to match
                // the new switch.
                WorkerRemindManager.Init();

                // Rebuilds the list so that its first entry is the value just saved.
                LoadReremindMinute();

                MessageBox.Show("已保存.");
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
                MessageBox.Show("操做失败请联系客服.");
            }
        }

        private void but_Add_Click(object sender, EventArgs e)
        {
            try
            {
                using (UpdateRemindItemFrom from = new UpdateRemindItemFrom(null))
                {
                    // The grid is reloaded only when the dialog returns OK.
                    if (from.ShowDialog(this) == DialogResult.OK)
                    {
                        DGVAllViewProxy.LoadData();
                    }
                }
            }
            catch (Exception ex)
            {
                RemindLogManager.Error(ex.ToString());
                MessageBox.Show("操做失败请联系客服.");
            }
        }

        /// <summary>
        /// The manager calls this from its background thread, so the label update is marshalled to
        /// the UI thread with Invoke. That thread waits until the update has run.
        /// </summary>
        private void PrintOutMsg(string msg)
        {
            lab_outmsg.Invoke(new MethodInvoker(() =>
            {
                lab_outmsg.Text = msg;
            }));
        }

        private void lab_outmsg_Click(object sender, EventArgs e)
        {
            // Replaces any earlier handler. From now on the manager sends its key and count
            // listing here after every 5-second sleep.
            WorkerRemindManager.OutputMsgHandler = new OutputMsgHandler(PrintOutMsg);
        }

        private void WorkerRemindConfigFrom_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes made by the user are cancelled and turned into Hide, which ends the
            // program because Program exits when the form is hidden. Other close reasons proceed
            // normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Hide();
                e.Cancel = true;
            }
        }

        private void txtContent_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, and the trimmed text is passed to the proxy.
            DGVAllViewProxy.SetSearchText(txtContent.Text.Trim());
        }
    }
}
