/*
 * Shows a dialog that creates or edits one reminder by copying the item's fields into the controls
 * and, on save, back into the same object through TryGetWorkerRemindItem. It then stores the item
 * through DataAccess and hands it to WorkerRemindManager. The two radio buttons switch between a
 * one-off date and a daily repeat, and their handler rearranges the date picker, the "every day"
 * label and the hour/minute panel to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient.WorkerRemind.UI
{
    public class UpdateRemindItemFrom : Form
    {
        private WorkerRemindItem _remindItem;

        /// <summary>
        /// InitializeComponent must run first so the controls exist. The picker width is fixed
        /// before LoadData because the layout handler uses it, and _remindItem is set before
        /// LoadData because both init methods read it.
        /// </summary>
        public UpdateRemindItemFrom(WorkerRemindItem remindItem)
        {
            InitializeComponent();
            BackColor = System.Drawing.Color.White;

            timePicker_SelectRemind.Format = DateTimePickerFormat.Custom;
            timePicker_SelectRemind.CustomFormat = "yyyy-MM-dd";
            timePicker_SelectRemind.Width = 90;

            _remindItem = remindItem;
            LoadData();
        }

        public void LoadData()
        {
            try
            {
                InitRemindType();
                InitRemindTime();

                // A new reminder hides the enable box and forces it checked, so it is saved as
                // active, and it starts in one-off date mode.
                if (_remindItem == null)
                {
                    checkBox_StartOrStop.Visible = false;
                    checkBox_StartOrStop.Checked = true;
                    radioBut_SelectRemind.Checked = true;
                }
                else
                {
                    txtbox_Text.Text = _remindItem.Text;
                    cmbox_Hour.Text = _remindItem.RemindTimeOfHour.ToString();
                    cmbox_Minute.Text = _remindItem.RemindTimeOfMinute.ToString();
                    checkBox_StartOrStop.Checked = _remindItem.IsActive;
                    timePicker_SelectRemind.Value = _remindItem.RemindTimeOfShotDate;

                    switch (_remindItem.RemindType)
                    {

                        case WorkerRemindType.SelectTime:
                            radioBut_SelectRemind.Checked = true;
                            break;
                        case WorkerRemindType.RepeatEveryDay:
                            radioBut_Reremind.Checked = true;
                            break;
                    }
                }

                // Called directly because setting Checked raises CheckedChanged only when the
                // value changes, so an item loaded in daily mode would otherwise keep the designer
                // layout.
                radioBut_SelectRemind_CheckedChanged(null, null);
            }
            catch (Exception)
            {

            }

        }

        private void InitRemindType()
        {
            radioBut_SelectRemind.Text = WorkerRemindTypeHelper.GetItem(WorkerRemindType.SelectTime).Text;
            radioBut_Reremind.Text = WorkerRemindTypeHelper.GetItem(WorkerRemindType.RepeatEveryDay).Text;
        }

        /// <summary>
        /// Offers hours 0 to 23 and minutes in steps of ten (0, 10 … 50). A new item defaults to
        /// 10:00.
        /// </summary>
        private void InitRemindTime()
        {
            cmbox_Hour.Items.Clear();

            for (int i = 0; i < 24; i++)
            {
                cmbox_Hour.Items.Add(i);
            }

            if (_remindItem == null)
            {
                cmbox_Hour.Text = "10";
            }
            else
            {
                cmbox_Hour.Text = _remindItem.RemindTimeOfHour.ToString();
            }

            cmbox_Minute.Items.Clear();

            for (int i = 0; i < 6; i++)
            {
                cmbox_Minute.Items.Add(i * 10);
            }

            if (_remindItem == null)
            {
                cmbox_Minute.Text = "0";
            }
            else
            {
                cmbox_Minute.Text = _remindItem.RemindTimeOfMinute.ToString();
            }
        }

        /// <summary>
        /// Writes the controls into item field by field and stops at the first failing check with a
        /// message and focus on that control. Fields written before the failure stay changed on
        /// item.
        /// </summary>
        private bool TryGetWorkerRemindItem(ref WorkerRemindItem item)
        {
            //提醒内容判断
            item.Text = txtbox_Text.Text;
            // Length counts UTF-16 code units, so 100 Chinese characters pass and 101 fail.
            if (string.IsNullOrEmpty(item.Text) || item.Text.Length > 100)
            {
                MessageBox.Show(@"'内容' 不能为空，或者长度超过100个汉字，请重新输入。");
                txtbox_Text.Focus();
                return false;
            }
            //提醒时间判断
            int time;
            if (int.TryParse(cmbox_Hour.Text, out time))
            {
                item.RemindTimeOfHour = time;
            }
            else
            {
                MessageBox.Show(@"您输入的 '时间' 格式不对，请重新输入。");
                cmbox_Hour.Focus();
                return false;
            }

            if (int.TryParse(cmbox_Minute.Text, out time))
            {
                item.RemindTimeOfMinute = time;
            }
            else
            {
                MessageBox.Show(@"您输入的 '时间' 格式不对，请重新输入。");
                cmbox_Minute.Focus();
                return false;
            }

            //调度方式
            if (radioBut_SelectRemind.Checked)
            {
                item.RemindType = WorkerRemindType.SelectTime;
            }
            else
            {
                item.RemindType = WorkerRemindType.RepeatEveryDay;
            }

            // The date setter drops the time of day, so RemindCompleteTime is that date plus the
            // chosen hour and minute. Only one-off mode must lie in the future, e.g. today's date
            // at 10:00 is rejected from 10:00 on.
            item.RemindTimeOfShotDate = timePicker_SelectRemind.Value;
            if (item.RemindType == WorkerRemindType.SelectTime)
            {
                if (item.RemindCompleteTime <= DateTime.Now)
                {
                    MessageBox.Show(@"提醒时间应大于当前系统时间，请重新输入。");
                    timePicker_SelectRemind.Focus();
                    return false;
                }
            }
            item.IsActive = checkBox_StartOrStop.Checked;
            return true;
        }

        /// <summary>
        /// The first click creates the item and later clicks reuse it. WorkerId &gt; 0 selects
        /// UpdateWorkerRemindItem, otherwise AddWorkerRemindItem.
        /// </summary>
        private void but_Save_Click(object sender, EventArgs e)
        {
            try
            {
                if (_remindItem == null)
                {
                    _remindItem = new WorkerRemindItem();
                }

                if (TryGetWorkerRemindItem(ref _remindItem))
                {

                    if (_remindItem.WorkerId > 0)
                    {
                        DataAccess.UpdateWorkerRemindItem(_remindItem);
                    }
                    else
                    {
                        DataAccess.AddWorkerRemindItem(_remindItem);
                    }

                    // Active items go to WorkerRemindManager.Add and inactive ones to Delte.
                    if (_remindItem.IsActive)
                    {
                        WorkerRemindManager.Add(_remindItem);
                    }
                    else
                    {
                        WorkerRemindManager.Delte(_remindItem);
                    }
                    // Setting DialogResult closes a form shown with ShowDialog, and the caller
                    // sees OK. A failed check leaves the dialog open.
                    DialogResult = DialogResult.OK;

                    return;
                }
            }
            catch (Exception exception)
            {
                // The full exception text is logged while the user sees only a generic message.
                RemindLogManager.Error(exception.ToString());
                MessageBox.Show(@"操做失败请联系客服.");
            }



        }

        /// <summary>
        /// Wired only to the one-off button, but both buttons share the form as container, so
        /// checking either one changes this one and raises the event. With designer sizes the time
        /// label is at X 18, width 35, so the picker goes to X 63 and the panel to 18 + 35 + 90 +
        /// 12 = 155.
        /// </summary>
        private void radioBut_SelectRemind_CheckedChanged(object sender, EventArgs e)
        {
            if (radioBut_SelectRemind.Checked)
            {
                timePicker_SelectRemind.Visible = true;
                lab_RepeatTypeText.Visible = false;
                timePicker_SelectRemind.Location = new Point(lab_TimeText.Location.X + lab_TimeText.Width + 10, lab_TimeText.Location.Y - 4);
                panel_Reremind.Location = new Point(lab_TimeText.Location.X + lab_TimeText.Width + timePicker_SelectRemind.Width + 12, lab_TimeText.Location.Y - 12);
            }
            else
            {
                timePicker_SelectRemind.Visible = false;
                lab_RepeatTypeText.Visible = true;
                lab_RepeatTypeText.Location = new Point(lab_TimeText.Location.X + lab_TimeText.Width + 10, lab_TimeText.Location.Y);
                panel_Reremind.Location = new Point(lab_TimeText.Location.X + lab_TimeText.Width + lab_RepeatTypeText.Width + 12, lab_TimeText.Location.Y - 12);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The hour and minute boxes live inside panel_Reremind, so moving the panel moves both
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtbox_Text = new System.Windows.Forms.TextBox();
            this.lab_TimeText = new System.Windows.Forms.Label();
            this.cmbox_Hour = new System.Windows.Forms.ComboBox();
            this.lab_Hour = new System.Windows.Forms.Label();
            this.cmbox_Minute = new System.Windows.Forms.ComboBox();
            this.radioBut_SelectRemind = new System.Windows.Forms.RadioButton();
            this.radioBut_Reremind = new System.Windows.Forms.RadioButton();
            this.lab_RepeatTypeText = new System.Windows.Forms.Label();
            this.lab_Minute = new System.Windows.Forms.Label();
            this.panel_Reremind = new System.Windows.Forms.Panel();
            this.timePicker_SelectRemind = new System.Windows.Forms.DateTimePicker();
            this.checkBox_StartOrStop = new System.Windows.Forms.CheckBox();
            this.but_Save = new Gipmis.Client.Controls.ButtonXP();
            this.panel_Reremind.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "内容:";
            // 
            // txtbox_Text
            // 
            this.txtbox_Text.Location = new System.Drawing.Point(59, 128);
            this.txtbox_Text.Multiline = true;
            this.txtbox_Text.Name = "txtbox_Text";
            this.txtbox_Text.Size = new System.Drawing.Size(261, 49);
            this.txtbox_Text.TabIndex = 1;
            // 
            // lab_TimeText
            // 
            this.lab_TimeText.AutoSize = true;
            this.lab_TimeText.Location = new System.Drawing.Point(18, 91);
            this.lab_TimeText.Name = "lab_TimeText";
            this.lab_TimeText.Size = new System.Drawing.Size(35, 12);
            this.lab_TimeText.TabIndex = 2;
            this.lab_TimeText.Text = "时间:";
            // 
            // cmbox_Hour
            // 
            this.cmbox_Hour.FormattingEnabled = true;
            this.cmbox_Hour.Location = new System.Drawing.Point(2, 8);
            this.cmbox_Hour.Name = "cmbox_Hour";
            this.cmbox_Hour.Size = new System.Drawing.Size(40, 20);
            this.cmbox_Hour.TabIndex = 3;
            // 
            // lab_Hour
            // 
            this.lab_Hour.AutoSize = true;
            this.lab_Hour.Location = new System.Drawing.Point(45, 11);
            this.lab_Hour.Name = "lab_Hour";
            this.lab_Hour.Size = new System.Drawing.Size(17, 12);
            this.lab_Hour.TabIndex = 4;
            this.lab_Hour.Text = "时";
            // 
            // cmbox_Minute
            // 
            this.cmbox_Minute.FormattingEnabled = true;
            this.cmbox_Minute.Location = new System.Drawing.Point(64, 8);
            this.cmbox_Minute.Name = "cmbox_Minute";
            this.cmbox_Minute.Size = new System.Drawing.Size(44, 20);
            this.cmbox_Minute.TabIndex = 5;
            // 
            // radioBut_SelectRemind
            // 
            this.radioBut_SelectRemind.AutoSize = true;
            this.radioBut_SelectRemind.Location = new System.Drawing.Point(20, 45);
            this.radioBut_SelectRemind.Name = "radioBut_SelectRemind";
            this.radioBut_SelectRemind.Size = new System.Drawing.Size(95, 16);
            this.radioBut_SelectRemind.TabIndex = 13;
            this.radioBut_SelectRemind.TabStop = true;
            this.radioBut_SelectRemind.Text = "指定日期提醒";
            this.radioBut_SelectRemind.UseVisualStyleBackColor = true;
            this.radioBut_SelectRemind.CheckedChanged += new System.EventHandler(this.radioBut_SelectRemind_CheckedChanged);
            // 
            // radioBut_Reremind
            // 
            this.radioBut_Reremind.AutoSize = true;
            this.radioBut_Reremind.Location = new System.Drawing.Point(121, 45);
            this.radioBut_Reremind.Name = "radioBut_Reremind";
            this.radioBut_Reremind.Size = new System.Drawing.Size(71, 16);
            this.radioBut_Reremind.TabIndex = 14;
            this.radioBut_Reremind.TabStop = true;
            this.radioBut_Reremind.Text = "重复提醒";
            this.radioBut_Reremind.UseVisualStyleBackColor = true;
            // 
            // lab_RepeatTypeText
            // 
            this.lab_RepeatTypeText.AutoSize = true;
            this.lab_RepeatTypeText.Location = new System.Drawing.Point(62, 91);
            this.lab_RepeatTypeText.Name = "lab_RepeatTypeText";
            this.lab_RepeatTypeText.Size = new System.Drawing.Size(29, 12);
            this.lab_RepeatTypeText.TabIndex = 15;
            this.lab_RepeatTypeText.Text = "每天";
            // 
            // lab_Minute
            // 
            this.lab_Minute.AutoSize = true;
            this.lab_Minute.Location = new System.Drawing.Point(110, 11);
            this.lab_Minute.Name = "lab_Minute";
            this.lab_Minute.Size = new System.Drawing.Size(17, 12);
            this.lab_Minute.TabIndex = 16;
            this.lab_Minute.Text = "分";
            // 
            // panel_Reremind
            // 
            this.panel_Reremind.Controls.Add(this.lab_Minute);
            this.panel_Reremind.Controls.Add(this.cmbox_Hour);
            this.panel_Reremind.Controls.Add(this.lab_Hour);
            this.panel_Reremind.Controls.Add(this.cmbox_Minute);
            this.panel_Reremind.Location = new System.Drawing.Point(94, 78);
            this.panel_Reremind.Name = "panel_Reremind";
            this.panel_Reremind.Size = new System.Drawing.Size(130, 31);
            this.panel_Reremind.TabIndex = 17;
            // 
            // timePicker_SelectRemind
            // 
            this.timePicker_SelectRemind.Location = new System.Drawing.Point(231, 85);
            this.timePicker_SelectRemind.Name = "timePicker_SelectRemind";
            this.timePicker_SelectRemind.Size = new System.Drawing.Size(121, 21);
            this.timePicker_SelectRemind.TabIndex = 18;
            // 
            // checkBox_StartOrStop
            // 
            this.checkBox_StartOrStop.AutoSize = true;
            this.checkBox_StartOrStop.Location = new System.Drawing.Point(20, 12);
            this.checkBox_StartOrStop.Name = "checkBox_StartOrStop";
            this.checkBox_StartOrStop.Size = new System.Drawing.Size(48, 16);
            this.checkBox_StartOrStop.TabIndex = 19;
            this.checkBox_StartOrStop.Text = "开启";
            this.checkBox_StartOrStop.UseVisualStyleBackColor = true;
            // 
            // but_Save
            // 
            this.but_Save.BackColor = System.Drawing.Color.FromArgb(0, 240, 240, 240);
            this.but_Save.DefaultScheme = true;
            this.but_Save.DialogResult = System.Windows.Forms.DialogResult.None;
            this.but_Save.Hint = "";
            this.but_Save.Location = new System.Drawing.Point(254, 208);
            this.but_Save.Name = "but_Save";
            this.but_Save.Scheme = Gipmis.Client.Controls.ButtonXP.Schemes.Blue;
            this.but_Save.Size = new System.Drawing.Size(66, 23);
            this.but_Save.TabIndex = 20;
            this.but_Save.Text = "保存";
            this.but_Save.UseVisualStyleBackColor = false;
            this.but_Save.Click += new System.EventHandler(this.but_Save_Click);
            // 
            // UpdateRemindItemFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 243);
            this.Controls.Add(this.but_Save);
            this.Controls.Add(this.checkBox_StartOrStop);
            this.Controls.Add(this.timePicker_SelectRemind);
            this.Controls.Add(this.lab_RepeatTypeText);
            this.Controls.Add(this.panel_Reremind);
            this.Controls.Add(this.radioBut_Reremind);
            this.Controls.Add(this.radioBut_SelectRemind);
            this.Controls.Add(this.lab_TimeText);
            this.Controls.Add(this.txtbox_Text);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateRemindItemFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置提醒";
            this.panel_Reremind.ResumeLayout(false);
            this.panel_Reremind.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtbox_Text;
        private System.Windows.Forms.Label lab_TimeText;
        private System.Windows.Forms.ComboBox cmbox_Hour;
        private System.Windows.Forms.Label lab_Hour;
        private System.Windows.Forms.ComboBox cmbox_Minute;
        private System.Windows.Forms.RadioButton radioBut_SelectRemind;
        private System.Windows.Forms.RadioButton radioBut_Reremind;
        private System.Windows.Forms.Label lab_RepeatTypeText;
        private System.Windows.Forms.Label lab_Minute;
        private System.Windows.Forms.Panel panel_Reremind;
        private System.Windows.Forms.DateTimePicker timePicker_SelectRemind;
        private System.Windows.Forms.CheckBox checkBox_StartOrStop;
        private Gipmis.Client.Controls.ButtonXP but_Save;
    }
}
