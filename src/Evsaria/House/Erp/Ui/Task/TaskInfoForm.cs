using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Task;
using Evsaria.House.Erp.ErpControl.SelectMultiple;
using Evsaria.House.Erp.Ui.FollowUp;
using HouseClient;

namespace Evsaria.House.Erp.Ui.Task
{
    /// <summary>
    /// 任务信息:taskId为0时新建,否则查看/修改
    /// </summary>
    public class TaskInfoForm : DialogBaseForm
    {
        public int TaskId = 0;
        private TaskInfo _info = null;

        private TextBox textBox_TaskName;
        private ComboBox cbox_BusinessType;
        private ErpSelectMultipleContainer smc_business;
        private ComboBox cbox_Executor;
        private DateTimePicker dtp_Start;
        private DateTimePicker dtp_End;
        private ComboBox cbox_TaskState;
        private TextBox textBox_Remarks;

        /// <summary>
        /// 显示任务;有修改时返回true
        /// </summary>
        public static bool Show(int taskId)
        {
            using (TaskInfoForm f = new TaskInfoForm(taskId))
            {
                f.LoadData();
                f.ShowDialog();
                return f.IsUpdate;
            }
        }

        public TaskInfoForm(int taskId)
        {
            this.TaskId = taskId;
            this.label_Title.Text = taskId == 0 ? "新建任务" : "任务 " + TaskInfo.CreateSysNO(taskId);
            this.Size = new Size(520, 420);

            int y = 10;
            this.textBox_TaskName = new TextBox() { Width = 380 };
            AddRow("任务名称", this.textBox_TaskName, ref y);
            this.cbox_BusinessType = new ComboBox() { Width = 150 };
            ErpWinControlUtility.BindComboBoxByEnum<TaskBusinessTypeEnum>(this.cbox_BusinessType, false);
            AddRow("业务类型", this.cbox_BusinessType, ref y);
            this.smc_business = new ErpSelectMultipleContainer() { Width = 380, Height = 24 };
            AddRow("关联", this.smc_business, ref y);
            this.cbox_Executor = new ComboBox() { Width = 150 };
            ErpWinControlUtility.BindCompanyUser(this.cbox_Executor, CompanyClientGlobal.Root.GetActiveCompanyUserInfoList(), "请选择");
            AddRow("执行人", this.cbox_Executor, ref y);
            this.dtp_Start = new DateTimePicker() { Width = 150 };
            AddRow("开始时间", this.dtp_Start, ref y);
            this.dtp_End = new DateTimePicker() { Width = 150, Value = DateTime.Now.AddDays(1) };
            AddRow("截止时间", this.dtp_End, ref y);
            this.cbox_TaskState = new ComboBox() { Width = 150 };
            ErpWinControlUtility.BindComboBoxByEnum<TaskStateEnum>(this.cbox_TaskState, false);
            AddRow("状态", this.cbox_TaskState, ref y);
            this.textBox_Remarks = new TextBox() { Width = 380, Height = 60, Multiline = true };
            AddRow("备注", this.textBox_Remarks, ref y);

            this.cbox_BusinessType.SelectedIndexChanged += delegate { BindBusiness(new Dictionary<int, string>()); };
            BindBusiness(new Dictionary<int, string>());
            this.cbox_TaskState.Enabled = taskId > 0;
            this.Button_Save.Click += new EventHandler(this.button_Save_Click);
        }

        private void AddRow(string text, Control c, ref int y)
        {
            Label label = new Label() { Text = text, AutoSize = true, Location = new Point(10, y + 4) };
            c.Location = new Point(90, y);
            this.panel_body.Controls.Add(label);
            this.panel_body.Controls.Add(c);
            y += Math.Max(c.Height, 24) + 8;
        }

        /// <summary>
        /// 关联的房源或客源,各选一个
        /// </summary>
        private void BindBusiness(Dictionary<int, string> dic)
        {
            if (ErpWinControlUtility.GetComboBoxValue<TaskBusinessTypeEnum>(this.cbox_BusinessType) == TaskBusinessTypeEnum.CustomerFollowUp)
            {
                SelectCustomerForm.CombineContainer(this.smc_business, HouseDataType.Sale, dic, 1);
            }
            else
            {
                SelectHouseForm.CombineContainer(this.smc_business, HouseClient.WebInfoExtracter.SpiderType.Sell, dic, 1);
            }
        }

        private Dictionary<int, string> GetBusiness()
        {
            if (ErpWinControlUtility.GetComboBoxValue<TaskBusinessTypeEnum>(this.cbox_BusinessType) == TaskBusinessTypeEnum.CustomerFollowUp)
            {
                return SelectCustomerForm.GetSelmulContainerValue(this.smc_business);
            }
            return SelectHouseForm.GetSelmulContainerValue(this.smc_business);
        }

        public void LoadData()
        {
            if (this.TaskId == 0)
            {
                ErpWinControlUtility.SetComboBoxByValue(this.cbox_Executor, CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId.ToString());
                return;
            }
            TaskInfo info = null;
            CompanyClientGlobal.Root.AsynCall(this, this.panel_body,
                () =>
                {
                    info = ErpService.Task_Get(CompanyClientGlobal.Root.JoinCompanyInfo, this.TaskId, false);
                },
                () =>
                {
                    if (info == null)
                    {
                        ShowMessage("任务已经不存在.", this.Button_Save);
                        this.Button_Save.Enabled = false;
                        return;
                    }
                    this._info = info;
                    this.textBox_TaskName.Text = info.TaskName;
                    ErpWinControlUtility.SetComboBoxByValue(this.cbox_BusinessType, info.BusinessType.ToString());
                    Dictionary<int, string> dic = new Dictionary<int, string>();
                    if (info.BusinessId > 0)
                    {
                        dic[info.BusinessId] = info.BusinessInfo;
                    }
                    BindBusiness(dic);
                    ErpWinControlUtility.SetComboBoxByValue(this.cbox_Executor, info.ExecutorUserId.ToString());
                    if (info.ExecutorStartTime > this.dtp_Start.MinDate) { this.dtp_Start.Value = info.ExecutorStartTime; }
                    if (info.ExecutorEndTime > this.dtp_End.MinDate) { this.dtp_End.Value = info.ExecutorEndTime; }
                    ErpWinControlUtility.SetComboBoxByValue(this.cbox_TaskState, info.TaskState.ToString());
                    this.textBox_Remarks.Text = info.TaskRemarks;
                });
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            TaskInfo info = this._info ?? new TaskInfo();
            TaskStateEnum oldTaskState = info.TaskState;
            info.CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId;
            info.TaskId = this.TaskId;
            info.TaskName = this.textBox_TaskName.Text.Trim();
            if (string.IsNullOrEmpty(info.TaskName))
            {
                ShowMessageFocus("请输入: 任务名称", this.textBox_TaskName);
                return;
            }
            info.ExecutorUserId = ErpWinControlUtility.GetComboBoxValue<int>(this.cbox_Executor);
            if (info.ExecutorUserId < 1)
            {
                ShowMessageFocus("请选择: 执行人", this.cbox_Executor);
                return;
            }
            if (this.dtp_End.Value < this.dtp_Start.Value)
            {
                ShowMessageFocus("截止时间不能小于开始时间", this.dtp_End);
                return;
            }
            info.BusinessType = ErpWinControlUtility.GetComboBoxValue<TaskBusinessTypeEnum>(this.cbox_BusinessType);
            Dictionary<int, string> businessList = GetBusiness();
            info.BusinessId = 0;
            info.BusinessInfo = string.Empty;
            foreach (KeyValuePair<int, string> item in businessList)
            {
                info.BusinessId = item.Key;
                info.BusinessInfo = item.Value;
                break;
            }
            if (this.TaskId == 0)
            {
                info.AssignUserId = CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId;
                info.TaskState = TaskStateEnum.Wait;
                oldTaskState = TaskStateEnum.Wait;
            }
            else
            {
                info.TaskState = ErpWinControlUtility.GetComboBoxValue<TaskStateEnum>(this.cbox_TaskState);
            }
            info.ExecutorStartTime = this.dtp_Start.Value;
            info.ExecutorEndTime = this.dtp_End.Value;
            info.TaskRemarks = this.textBox_Remarks.Text.Trim();

            ErpCodeEnum result = ErpCodeEnum.ServerError;
            CompanyClientGlobal.Root.AsynCall(sender, this.panel_body,
                () =>
                {
                    result = ErpService.Task_Update(CompanyClientGlobal.Root.JoinCompanyInfo, oldTaskState, businessList, ref info);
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
