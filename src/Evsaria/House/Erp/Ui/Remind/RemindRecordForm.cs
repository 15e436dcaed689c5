using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Remind;
using Partner.Common;

namespace Evsaria.House.Erp.Ui.Remind
{
    /// <summary>
    /// 一条提醒记录:显示内容,可确认或稍后再提醒
    /// </summary>
    public class RemindRecordForm : DialogBaseForm
    {
        public int RemindId = 0;
        public int RecordId = 0;

        private Label label_SysNO;
        private Label label_RemindTime;
        private Label label_ConfirmState;
        private TextBox textBox_Content;
        private Button button_Delay;

        /// <summary>
        /// 稍后提醒的分钟数
        /// </summary>
        private const int DelayMinute = 10;

        public RemindRecordForm(int remindId, int recordId)
        {
            this.RemindId = remindId;
            this.RecordId = recordId;
            this.label_Title.Text = "工作提醒";
            this.Size = new Size(420, 300);

            this.label_SysNO = new Label() { AutoSize = true, Location = new Point(10, 10) };
            this.label_RemindTime = new Label() { AutoSize = true, Location = new Point(10, 35) };
            this.label_ConfirmState = new Label() { AutoSize = true, Location = new Point(220, 10) };
            this.textBox_Content = new TextBox() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 60), Size = new Size(380, 120) };
            this.panel_body.Controls.Add(this.label_SysNO);
            this.panel_body.Controls.Add(this.label_RemindTime);
            this.panel_body.Controls.Add(this.label_ConfirmState);
            this.panel_body.Controls.Add(this.textBox_Content);

            this.Button_Save.Text = "确认";
            this.Button_Save.Click += new EventHandler(this.button_Confirm_Click);
            this.button_Delay = new Button() { Text = DelayMinute + "分钟后提醒", AutoSize = true, FlatStyle = FlatStyle.Flat };
            this.button_Delay.Location = new Point(this.Button_Save.Left - 110, this.Button_Save.Top);
            this.button_Delay.Click += new EventHandler(this.button_Delay_Click);
            this.panel_bottom.Controls.Add(this.button_Delay);
        }

        public void LoadData()
        {
            RemindRecord record = null;
            CompanyClientGlobal.Root.AsynCall(this, this.panel_body,
                () =>
                {
                    record = ErpService.Remind_Record_Get(CompanyClientGlobal.Root.JoinCompanyInfo, this.RemindId, this.RecordId);
                },
                () =>
                {
                    if (record == null)
                    {
                        this.textBox_Content.Text = "提醒已经不存在.";
                        this.Button_Save.Enabled = false;
                        this.button_Delay.Enabled = false;
                        return;
                    }
                    this.label_SysNO.Text = "编号: " + record.SysNO;
                    this.label_RemindTime.Text = "提醒时间: " + record.RemindTime.ToString("yyyy-MM-dd HH:mm");
                    this.label_ConfirmState.Text = "状态: " + EnumText.Get<RemindConfirmStateEnum>(record.ConfirmState);
                    this.textBox_Content.Text = record.Content;
                    bool wait = record.ConfirmState == RemindConfirmStateEnum.Wait;
                    this.Button_Save.Enabled = wait;
                    this.button_Delay.Enabled = wait;
                });
        }

        private void Confirm(object sender, RemindConfirmStateEnum state, int delayMinute)
        {
            ErpCodeEnum result = ErpCodeEnum.ServerError;
            CompanyClientGlobal.Root.AsynCall(sender, this.panel_body,
                () =>
                {
                    result = ErpService.Remind_Record_Confirm(CompanyClientGlobal.Root.JoinCompanyInfo, this.RemindId, this.RecordId, state, delayMinute);
                },
                () =>
                {
                    if (result == ErpCodeEnum.OK)
                    {
                        this.IsUpdate = true;
                        this.Close();
                    }
                    else
                    {
                        this.ShowMessage("操做失败:" + EnumText.Get<ErpCodeEnum>(result), sender);
                    }
                });
        }

        private void button_Confirm_Click(object sender, EventArgs e)
        {
            Confirm(sender, RemindConfirmStateEnum.Confirm, 0);
        }

        private void button_Delay_Click(object sender, EventArgs e)
        {
            Confirm(sender, RemindConfirmStateEnum.Wait, DelayMinute);
        }
    }
}
