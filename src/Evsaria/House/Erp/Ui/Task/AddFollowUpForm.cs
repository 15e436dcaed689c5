using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Task;

namespace Evsaria.House.Erp.Ui.Task
{
    /// <summary>
    /// 写任务跟进
    /// </summary>
    public class AddFollowUpForm : DialogBaseForm
    {
        public int TaskId = 0;
        private TextBox textBox_Content;

        public AddFollowUpForm(int taskId)
        {
            this.TaskId = taskId;
            this.label_Title.Text = "写跟进 " + TaskInfo.CreateSysNO(taskId);
            this.Size = new Size(420, 260);
            this.textBox_Content = new TextBox() { Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(10, 10), Size = new Size(380, 150) };
            this.panel_body.Controls.Add(this.textBox_Content);
            this.Button_Save.Click += new EventHandler(this.button_Save_Click);
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            string content = this.textBox_Content.Text.Trim();
            if (string.IsNullOrEmpty(content))
            {
                ShowMessageFocus("请输入: 跟进内容", this.textBox_Content);
                return;
            }
            TaskFollowUp info = new TaskFollowUp();
            info.CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            info.TaskId = this.TaskId;
            info.AgentUserId = CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId;
            info.Content = content;
            info.Time = DateTime.Now;
            ErpCodeEnum result = ErpCodeEnum.ServerError;
            CompanyClientGlobal.Root.AsynCall(sender, this.panel_body,
                () =>
                {
                    result = ErpService.Task_AddFollowUp(CompanyClientGlobal.Root.JoinCompanyInfo, info);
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
                        ShowMessage("保存失败", sender);
                    }
                });
        }
    }
}
