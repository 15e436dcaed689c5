/*
 * A dialog that creates or edits one reminder: who receives it, when it begins and ends, how it
 * repeats, how many minutes early it fires, and its text. The constructor builds the controls,
 * stores the id and runs Init for defaults and role limits. A caller must then invoke LoadData to
 * fetch an existing reminder, which SetData copies into the controls. Saving goes through
 * GetData's validation before Remind_Info_Update, and deleting calls Remind_Info_Delete. On
 * success, either one sets IsUpdate and closes. Choosing NoRepeat locks the end-time controls and
 * keeps them equal to the begin values.
 */
namespace Evsaria.House.Erp.Ui.Remind
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evsaria.House.Erp.Common;
    using Evsaria.House.Erp.Common.Entity.Remind;
    using Evsaria.House.Erp.ErpControl;
    using Evsaria.House.Erp.ErpControl.SelectMultiple;
    using Evsaria.House.Erp.Ui.UserManager;
    using HouseClient;
    using Partner.Common;
    using PridaRel.Entity.Remind;
    using System.Collections.Generic;

    public class RemindInfoForm : DialogBaseForm
    {
        /// <summary>
        /// Greater than zero means edit mode: the title changes, LoadData fetches this reminder and
        /// delete targets it. Zero or less means a new reminder.
        /// </summary>
        public int RemindId;
        private Label label3;
        private DateTimePicker txt_EndTime_Day;
        private Label label2;
        private DateTimePicker txt_BeginTime_Day;
        private Label label1;
        private Label label5;
        private ErpOptionalButtonGroup obg_RepeatType;
        private Label label8;
        private ComboBox txt_EndTime_Minute;
        private Label label9;
        private ComboBox txt_EndTime_Hour;
        private Label label7;
        private ComboBox txt_BeginTime_Minute;
        private Label label6;
        private ComboBox txt_BeginTime_Hour;
        private Label label4;
        private ErpOptionalButtonGroup obg_AdvanceMinute;
        private ErpOptionalButton obut_AdvanceMinute_60;
        private ErpOptionalButton obut_AdvanceMinute_30;
        private ErpOptionalButton obut_AdvanceMinute_10;
        private ErpOptionalButton obut_AdvanceMinute_5;
        private ErpOptionalButton obut_AdvanceMinute_NoAdvance;
        private ErpOptionalButton obut__RepeatType_EveryYear;
        private ErpOptionalButton obut__RepeatType_EveryMonth;
        private ErpOptionalButton obut_RepeatType_EveryWeek;
        private ErpOptionalButton obut_RepeatType_EveryDay;
        private ErpOptionalButton obut_RepeatType_NoRepeat;
        private TextBox txt_Content;
        private Label label10;
        private ErrorProvider errorProvider1;
        private Label label_CreateTime;
        private Label label13;
        private Label label_CreateUserId;
        private Label label11;
        private ErpSelectMultipleContainer SelmulContainer_Target;
        private Label label12;
        private ErpButton1 but_del;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because Init writes to the controls it creates.
        /// Existing data is not loaded here; the caller still has to call LoadData.
        /// </summary>
        public RemindInfoForm(int remindId)
        {
            this.InitializeComponent();
            this.RemindId = remindId;
            this.Init();
        }

        /// <summary>
        /// Sets the title from RemindId and the recipient picker from the user's role. Both begin
        /// and end times default to the server's current hour with minute 0. If the server hour is
        /// outside 8–22, for example 23, the begin hour "23" fails GetData until the user changes
        /// it.
        /// </summary>
        private void Init()
        {
            if (this.RemindId > 0)
            {
                this.label_Title.Text = "修改提醒信息";
            }
            else
            {
                this.label_Title.Text = "创建提醒";
                // A new reminder starts with no recipients: not all users, no branches, no users.
                SelectUserForm.SetSelmulContainer(this.SelmulContainer_Target, false, new List<int>(), new List<int>());
            }
            if (CompanyClientGlobal.Root.CurrentUserRole.IsStoreManager || CompanyClientGlobal.Root.CurrentUserRole.IsManager)
            {
            }
            else
            {
                bool isAllUser = false;
                List<int> listBranchId = new List<int>();
                List<int> listUserId = new List<int>();
                listUserId.Add(CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId);
                // Users who are neither store manager nor manager get themselves as the only
                // recipient. The picker is disabled so they cannot change it.
                SelectUserForm.SetSelmulContainer(this.SelmulContainer_Target, isAllUser, listBranchId, listUserId);
                this.SelmulContainer_Target.DD_ShowClose = false;
                this.SelmulContainer_Target.Enabled = false;
            }
            // These creator and time labels are placeholders for a new reminder; SetData
            // overwrites them with the stored creator and AddTime.
            this.label_CreateUserId.Text = CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserName;
            this.label_CreateTime.Text = ConvertUtils.ToDateTimeToYYYYMMDDString(HouseClient.HouseGlobal.SrvDateTime);
            this.txt_EndTime_Hour.Text = HouseClient.HouseGlobal.SrvDateTime.Hour.ToString();
            this.txt_EndTime_Minute.Text = "0";
            this.txt_BeginTime_Hour.Text = HouseClient.HouseGlobal.SrvDateTime.Hour.ToString();
            this.txt_BeginTime_Minute.Text = "0";
            // Applies the repeat-type lock once at startup. Under NoRepeat, the end fields are
            // also filled from the begin fields.
            this.ShowByRepeatType();
        }

        /// <summary>
        /// Checks in a fixed order: recipients, begin hour, begin minute, end hour, end minute, end
        /// versus server time, begin versus end, then content. It stops at the first failure and
        /// shows its message. info is assigned only when every check passes, so the return value
        /// tells whether info is usable.
        /// </summary>
        private bool GetData(out RemindInfo info)
        {
            info = null;
            RemindInfo info2 = new RemindInfo {
                CompanyId = CompanyClientGlobal.Root.JoinCompanyInfo.CompanyInfo.CompanyId,
                RemindId = this.RemindId
            };
            bool isAllUser = false;
            List<int> listBranchId = new List<int>();
            List<int> listUserId = new List<int>();
            SelectUserForm.GetSelmulContainerValue(this.SelmulContainer_Target, out isAllUser, out listBranchId, out listUserId);
            // At least one of these is needed: all users, a branch or a user.
            if (!isAllUser && ((listUserId.Count == 0) && (listBranchId.Count == 0)))
            {
                this.ShowMessageFocus("请选择: 提醒对象", this.SelmulContainer_Target);
            }
            else
            {
                // Recipients are stored as a JSON string; SetData reverses this with
                // RemindTargetConvert.ToStruct.
                info2.Target = RemindTargetConvert.ToJson(isAllUser, listBranchId, listUserId);
                int num = 0;
                // The combo boxes accept typed text, so each value is parsed and range-checked
                // here. Begin hour must be 8–22 (0x16), minutes 0–59 (0x3b), end hour 1–23 (0x17).
                // "7" or "abc" as begin hour both fail.
                if (!int.TryParse(this.txt_BeginTime_Hour.Text, out num) || ((num < 8) || (num > 0x16)))
                {
                    this.ShowMessageFocus("开始时间: 小时输入错误", this.SelmulContainer_Target);
                }
                else if (!int.TryParse(this.txt_BeginTime_Minute.Text, out num) || ((num < 0) || (num > 0x3b)))
                {
                    this.ShowMessageFocus("开始时间: 分钟输入错误", this.SelmulContainer_Target);
                }
                else if (!int.TryParse(this.txt_EndTime_Hour.Text, out num) || ((num < 1) || (num > 0x17)))
                {
                    this.ShowMessageFocus("结束时间: 小时输入错误", this.SelmulContainer_Target);
                }
                else if (!int.TryParse(this.txt_EndTime_Minute.Text, out num) || ((num < 0) || (num > 0x3b)))
                {
                    this.ShowMessageFocus("结束时间: 分钟输入错误", this.SelmulContainer_Target);
                }
                else
                {
                    // int.Parse is safe here because TryParse already passed on the same texts.
                    // The date comes from the picker, hour and minute from the combos, and seconds
                    // are 0.
                    info2.BeginTime = new DateTime(this.txt_BeginTime_Day.Value.Year, this.txt_BeginTime_Day.Value.Month, this.txt_BeginTime_Day.Value.Day, int.Parse(this.txt_BeginTime_Hour.Text), int.Parse(this.txt_BeginTime_Minute.Text), 0);
                    info2.EndTime = new DateTime(this.txt_EndTime_Day.Value.Year, this.txt_EndTime_Day.Value.Month, this.txt_EndTime_Day.Value.Day, int.Parse(this.txt_EndTime_Hour.Text), int.Parse(this.txt_EndTime_Minute.Text), 0);
                    // Compared with server time, not the local clock. An end of 10:00 today while
                    // the server reads 10:30 is rejected, while a begin time in the past is
                    // allowed.
                    if (info2.EndTime < HouseClient.HouseGlobal.SrvDateTime)
                    {
                        this.ShowMessageFocus("结束时间不能小于当前时间", this.SelmulContainer_Target);
                    }
                    else if (info2.BeginTime > info2.EndTime)
                    {
                        this.ShowMessageFocus("开始时间不能大于结束时间", this.SelmulContainer_Target);
                    }
                    else
                    {
                        // -1 is the fallback if no repeat button is selected. The advance fallback
                        // of 0 matches the "0" value of the no-advance button.
                        info2.RepeatType = this.obg_RepeatType.DD_GetValueSingle<RemindRepeatTypeEnum>((RemindRepeatTypeEnum)(-1));
                        info2.AdvanceMinute = this.obg_AdvanceMinute.DD_GetValueSingle<int>(0);
                        info2.Content = this.txt_Content.Text.Trim();
                        // Trimming first means whitespace-only content is rejected as empty.
                        if (string.IsNullOrEmpty(info2.Content))
                        {
                            this.ShowMessageFocus("提醒内容输入错误", this.txt_Content);
                        }
                        else
                        {
                            info = info2;
                        }
                    }
                }
            }
            return (info != null);
        }

        /// <summary>
        /// Fills the controls from a fetched reminder, replacing Init's creator, time and recipient
        /// defaults.
        /// </summary>
        private void SetData(RemindInfo info)
        {
            this.label_CreateUserId.Text = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(info.CreateUserId);
            this.label_CreateTime.Text = ConvertUtils.ToDateTimeToYYYYMMDDString(info.AddTime);
            bool isAllUser = false;
            List<int> listBranchId = new List<int>();
            List<int> listUserId = new List<int>();
            RemindTargetConvert.ToStruct(info.Target, out isAllUser, out listBranchId, out listUserId);
            SelectUserForm.SetSelmulContainer(this.SelmulContainer_Target, isAllUser, listBranchId, listUserId);
            this.txt_BeginTime_Day.Value = info.BeginTime;
            this.txt_BeginTime_Hour.Text = info.BeginTime.Hour.ToString();
            this.txt_BeginTime_Minute.Text = info.BeginTime.Minute.ToString();
            this.txt_EndTime_Day.Value = info.EndTime;
            this.txt_EndTime_Hour.Text = info.EndTime.Hour.ToString();
            this.txt_EndTime_Minute.Text = info.EndTime.Minute.ToString();
            this.obg_RepeatType.DD_SetValueByEnum<RemindRepeatTypeEnum>(info.RepeatType);
            // Selects the advance button whose DD_Value equals the number as text: "0", "5", "10",
            // "30" or "60".
            this.obg_AdvanceMinute.DD_SetGroupByStr(info.AdvanceMinute.ToString());
            this.txt_Content.Text = info.Content;
            // Runs after the repeat type is set. For a NoRepeat reminder, this copies begin values
            // into the end fields, replacing the loaded end values.
            this.ShowByRepeatType();
            // Only the creator, a store manager or a manager sees the save and delete buttons.
            // Anyone else can view the reminder but not change it here.
            if ((info.CreateUserId == CompanyClientGlobal.Root.CurrentCompanyUserInfo.UserInfo.UserId) || CompanyClientGlobal.Root.CurrentUserRole.IsStoreManager || CompanyClientGlobal.Root.CurrentUserRole.IsManager)
            {
                this.but_del.Visible = true;
                this.button_submit.Visible = true;
            }
            else
            {
                this.but_del.Visible = false;
                this.button_submit.Visible = false;
            }
        }

        /// <summary>
        /// Enables the end fields for any repeating type. For NoRepeat, it disables them and calls
        /// the begin handler directly with null arguments to mirror the values.
        /// </summary>
        private void ShowByRepeatType()
        {
            RemindRepeatTypeEnum enum2 = this.obg_RepeatType.DD_GetValueSingle<RemindRepeatTypeEnum>((RemindRepeatTypeEnum)(-1));
            if (enum2 == RemindRepeatTypeEnum.NoRepeat)
            {
                this.txt_EndTime_Day.Enabled = false;
                this.txt_EndTime_Hour.Enabled = false;
                this.txt_EndTime_Minute.Enabled = false;
                this.txt_BeginTime_ValueChanged(null, null);
            }
            else
            {
                this.txt_EndTime_Day.Enabled = true;
                this.txt_EndTime_Hour.Enabled = true;
                this.txt_EndTime_Minute.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing for a new reminder. Otherwise AsynCall runs the fetch, then passes the
        /// captured info to SetData.
        /// </summary>
        public void LoadData()
        {
            if (this.RemindId > 0)
            {
                RemindInfo info = null;
                CompanyClientGlobal.Root.AsynCall(this, this.panel_body, () => info = ErpService.Remind_Info_Get(CompanyClientGlobal.Root.JoinCompanyInfo, this.RemindId), () => this.SetData(info));
            }
        }

        /// <summary>
        /// Nothing is sent if GetData fails. result starts as ServerError, so if the update never
        /// assigns it, the outcome counts as a failure. info goes by ref, so the service call may
        /// change it. The catch covers exceptions thrown while this handler itself runs.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            try
            {
                RemindInfo info = null;
                ErpCodeEnum result;
                if (this.GetData(out info))
                {
                    result = ErpCodeEnum.ServerError;
                    CompanyClientGlobal.Root.AsynCall(sender, this.panel_body, () => result = ErpService.Remind_Info_Update(CompanyClientGlobal.Root.JoinCompanyInfo, ref info), delegate {
                        if (result == ErpCodeEnum.OK)
                        {
                            base.IsUpdate = true;
                            base.ShowMessage("保存成功", this.button_submit);
                            base.Close();
                        }
                        else
                        {
                            base.ShowMessage("保存失败", this.button_submit);
                        }
                    });
                }
            }
            catch (Exception exception)
            {
                base.ShowMessage("操做失败:" + exception.Message, this.button_submit);
            }
        }

        /// <summary>
        /// Shared Click handler of all five repeat buttons; re-evaluates the end-field lock after
        /// each choice.
        /// </summary>
        private void obut_RepeatType(object sender, EventArgs e)
        {
            this.ShowByRepeatType();
        }

        /// <summary>
        /// Wired to the begin date's ValueChanged and to the begin hour and minute TextChanged
        /// events. Under NoRepeat, the end equals the begin, so GetData's begin-after-end check
        /// always passes. The server-time check then effectively applies to the begin time.
        /// </summary>
        private void txt_BeginTime_ValueChanged(object sender, EventArgs e)
        {
            RemindRepeatTypeEnum enum2 = this.obg_RepeatType.DD_GetValueSingle<RemindRepeatTypeEnum>((RemindRepeatTypeEnum)(-1));
            if (enum2 == RemindRepeatTypeEnum.NoRepeat)
            {
                this.txt_EndTime_Day.Value = this.txt_BeginTime_Day.Value;
                this.txt_EndTime_Hour.Text = this.txt_BeginTime_Hour.Text;
                this.txt_EndTime_Minute.Text = this.txt_BeginTime_Minute.Text;
            }
        }

        /// <summary>
        /// Deletion is sent as a one-element id list holding RemindId. As with saving, result
        /// starts as ServerError, so only an explicit OK closes the form.
        /// </summary>
        private void but_del_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确认删除?", "确认", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                ErpCodeEnum result = ErpCodeEnum.ServerError;
                CompanyClientGlobal.Root.AsynCall(sender, this.panel_body, () => result = ErpService.Remind_Info_Delete(CompanyClientGlobal.Root.JoinCompanyInfo, new List<int>() { RemindId }), delegate {
                    if (result == ErpCodeEnum.OK)
                    {
                        base.IsUpdate = true;
                        base.Close();
                    }
                    else
                    {
                        base.ShowMessage("操做失败", this.button_submit);
                    }
                });
            }
        }

        /// <summary>
        /// Releases components, which owns errorProvider1, before the base form's cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the handlers: submit saves, begin controls
        /// mirror into end, repeat buttons re-lock, and delete deletes. The delete button starts
        /// hidden; SetData decides when to show it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.txt_BeginTime_Day = new DateTimePicker();
            this.label1 = new Label();
            this.label5 = new Label();
            this.txt_EndTime_Day = new DateTimePicker();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txt_BeginTime_Hour = new ComboBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.txt_BeginTime_Minute = new ComboBox();
            this.label8 = new Label();
            this.txt_EndTime_Minute = new ComboBox();
            this.label9 = new Label();
            this.txt_EndTime_Hour = new ComboBox();
            this.label4 = new Label();
            this.obg_RepeatType = new ErpOptionalButtonGroup();
            this.obut__RepeatType_EveryYear = new ErpOptionalButton();
            this.obut__RepeatType_EveryMonth = new ErpOptionalButton();
            this.obut_RepeatType_EveryWeek = new ErpOptionalButton();
            this.obut_RepeatType_EveryDay = new ErpOptionalButton();
            this.obut_RepeatType_NoRepeat = new ErpOptionalButton();
            this.obg_AdvanceMinute = new ErpOptionalButtonGroup();
            this.obut_AdvanceMinute_60 = new ErpOptionalButton();
            this.obut_AdvanceMinute_30 = new ErpOptionalButton();
            this.obut_AdvanceMinute_10 = new ErpOptionalButton();
            this.obut_AdvanceMinute_5 = new ErpOptionalButton();
            this.obut_AdvanceMinute_NoAdvance = new ErpOptionalButton();
            this.txt_Content = new TextBox();
            this.label10 = new Label();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.label11 = new Label();
            this.label_CreateUserId = new Label();
            this.label13 = new Label();
            this.label_CreateTime = new Label();
            this.SelmulContainer_Target = new ErpSelectMultipleContainer();
            this.label12 = new Label();
            this.but_del = new ErpButton1();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.obg_RepeatType.SuspendLayout();
            this.obg_AdvanceMinute.SuspendLayout();
            ((ISupportInitialize)this.errorProvider1).BeginInit();
            base.SuspendLayout();
            this.button_submit.Location = new Point(0x1b2, 3);
            this.button_submit.Click += new EventHandler(this.button_Save_Click);
            this.panel_bottom.Controls.Add(this.but_del);
            this.panel_bottom.Location = new Point(1, 0x165);
            this.panel_bottom.Size = new Size(0x1e6, 30);
            this.panel_bottom.Controls.SetChildIndex(this.button_submit, 0);
            this.panel_bottom.Controls.SetChildIndex(this.but_del, 0);
            this.panel_body.Controls.Add(this.label12);
            this.panel_body.Controls.Add(this.SelmulContainer_Target);
            this.panel_body.Controls.Add(this.label_CreateTime);
            this.panel_body.Controls.Add(this.label13);
            this.panel_body.Controls.Add(this.label_CreateUserId);
            this.panel_body.Controls.Add(this.label11);
            this.panel_body.Controls.Add(this.txt_Content);
            this.panel_body.Controls.Add(this.label10);
            this.panel_body.Controls.Add(this.obg_AdvanceMinute);
            this.panel_body.Controls.Add(this.obg_RepeatType);
            this.panel_body.Controls.Add(this.label8);
            this.panel_body.Controls.Add(this.txt_EndTime_Minute);
            this.panel_body.Controls.Add(this.label9);
            this.panel_body.Controls.Add(this.txt_EndTime_Hour);
            this.panel_body.Controls.Add(this.label7);
            this.panel_body.Controls.Add(this.txt_BeginTime_Minute);
            this.panel_body.Controls.Add(this.label6);
            this.panel_body.Controls.Add(this.txt_BeginTime_Hour);
            this.panel_body.Controls.Add(this.label4);
            this.panel_body.Controls.Add(this.label3);
            this.panel_body.Controls.Add(this.txt_EndTime_Day);
            this.panel_body.Controls.Add(this.label2);
            this.panel_body.Controls.Add(this.txt_BeginTime_Day);
            this.panel_body.Controls.Add(this.label1);
            this.panel_body.Controls.Add(this.label5);
            this.panel_body.Size = new Size(0x1dc, 0x13f);
            this.panel_main.Size = new Size(0x1e7, 0x184);
            this.panel_Title.Size = new Size(0x1e7, 0x1a);
            this.label_Title.Size = new Size(0x1f, 12);
            this.label_Title.Text = "提醒";
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_close.Location = new Point(0x1ce, 3);
            this.txt_BeginTime_Day.CustomFormat = "yyyy.MM.dd";
            this.txt_BeginTime_Day.Format = DateTimePickerFormat.Custom;
            this.txt_BeginTime_Day.Location = new Point(0x69, 0x5e);
            this.txt_BeginTime_Day.Name = "txt_BeginTime_Day";
            this.txt_BeginTime_Day.Size = new Size(0x66, 0x15);
            this.txt_BeginTime_Day.TabIndex = 0x30;
            this.txt_BeginTime_Day.ValueChanged += new EventHandler(this.txt_BeginTime_ValueChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x2b, 70);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x3b, 12);
            this.label1.TabIndex = 0x2d;
            this.label1.Text = "提醒对象:";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0x13, 0x63);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x53, 12);
            this.label5.TabIndex = 0x2f;
            this.label5.Text = "提醒开始时间:";
            this.txt_EndTime_Day.CustomFormat = "yyyy.MM.dd";
            this.txt_EndTime_Day.Format = DateTimePickerFormat.Custom;
            this.txt_EndTime_Day.Location = new Point(0x69, 0x7b);
            this.txt_EndTime_Day.Name = "txt_EndTime_Day";
            this.txt_EndTime_Day.Size = new Size(0x66, 0x15);
            this.txt_EndTime_Day.TabIndex = 50;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x13, 0x80);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x53, 12);
            this.label2.TabIndex = 0x31;
            this.label2.Text = "提醒结束时间:";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x2b, 0x9e);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x3b, 12);
            this.label3.TabIndex = 0x33;
            this.label3.Text = "重复设置:";
            this.txt_BeginTime_Hour.FormattingEnabled = true;
            this.txt_BeginTime_Hour.Items.AddRange(new object[] {
                "8",
                "9",
                "10",
                "11",
                "12",
                "13",
                "14",
                "15",
                "16",
                "17",
                "18",
                "19",
                "20",
                "21",
                "22"
            });
            this.txt_BeginTime_Hour.Location = new Point(0xd5, 0x5f);
            this.txt_BeginTime_Hour.Name = "txt_BeginTime_Hour";
            this.txt_BeginTime_Hour.Size = new Size(50, 20);
            this.txt_BeginTime_Hour.TabIndex = 0x39;
            this.txt_BeginTime_Hour.TextChanged += new EventHandler(this.txt_BeginTime_ValueChanged);
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0x10d, 0x63);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x11, 12);
            this.label6.TabIndex = 0x3a;
            this.label6.Text = "时";
            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x15c, 0x63);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x11, 12);
            this.label7.TabIndex = 60;
            this.label7.Text = "分";
            this.txt_BeginTime_Minute.FormattingEnabled = true;
            this.txt_BeginTime_Minute.Items.AddRange(new object[] { "0", "10", "20", "30" });
            this.txt_BeginTime_Minute.Location = new Point(0x124, 0x60);
            this.txt_BeginTime_Minute.Name = "txt_BeginTime_Minute";
            this.txt_BeginTime_Minute.Size = new Size(50, 20);
            this.txt_BeginTime_Minute.TabIndex = 0x3b;
            this.txt_BeginTime_Minute.TextChanged += new EventHandler(this.txt_BeginTime_ValueChanged);
            this.label8.AutoSize = true;
            this.label8.Location = new Point(0x15c, 0x80);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x11, 12);
            this.label8.TabIndex = 0x40;
            this.label8.Text = "分";
            this.txt_EndTime_Minute.FormattingEnabled = true;
            this.txt_EndTime_Minute.Items.AddRange(new object[] { "0", "10", "20", "30" });
            this.txt_EndTime_Minute.Location = new Point(0x124, 0x7c);
            this.txt_EndTime_Minute.Name = "txt_EndTime_Minute";
            this.txt_EndTime_Minute.Size = new Size(50, 20);
            this.txt_EndTime_Minute.TabIndex = 0x3f;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0x10d, 0x80);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x11, 12);
            this.label9.TabIndex = 0x3e;
            this.label9.Text = "时";
            this.txt_EndTime_Hour.FormattingEnabled = true;
            this.txt_EndTime_Hour.Items.AddRange(new object[] {
                "8",
                "9",
                "10",
                "11",
                "12",
                "13",
                "14",
                "15",
                "16",
                "17",
                "18",
                "19",
                "20",
                "21",
                "22"
            });
            this.txt_EndTime_Hour.Location = new Point(0xd5, 0x7d);
            this.txt_EndTime_Hour.Name = "txt_EndTime_Hour";
            this.txt_EndTime_Hour.Size = new Size(50, 20);
            this.txt_EndTime_Hour.TabIndex = 0x3d;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x2b, 0xc2);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x3b, 12);
            this.label4.TabIndex = 0x35;
            this.label4.Text = "提前提醒:";
            this.obg_RepeatType.Controls.Add(this.obut__RepeatType_EveryYear);
            this.obg_RepeatType.Controls.Add(this.obut__RepeatType_EveryMonth);
            this.obg_RepeatType.Controls.Add(this.obut_RepeatType_EveryWeek);
            this.obg_RepeatType.Controls.Add(this.obut_RepeatType_EveryDay);
            this.obg_RepeatType.Controls.Add(this.obut_RepeatType_NoRepeat);
            this.obg_RepeatType.DD_Color = Color.OrangeRed;
            this.obg_RepeatType.DD_IsMultiple = false;
            this.obg_RepeatType.DD_IsMustSelect = true;
            this.obg_RepeatType.DD_LayoutInterval = 10;
            this.obg_RepeatType.Location = new Point(0x69, 150);
            this.obg_RepeatType.Name = "obg_RepeatType";
            this.obg_RepeatType.Size = new Size(0x163, 30);
            this.obg_RepeatType.TabIndex = 0x41;
            this.obut__RepeatType_EveryYear.BackColor = Color.White;
            this.obut__RepeatType_EveryYear.DD_IsMultiple_OnlyItem = false;
            this.obut__RepeatType_EveryYear.DD_Value = "EveryYear";
            this.obut__RepeatType_EveryYear.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut__RepeatType_EveryYear.FlatStyle = FlatStyle.Flat;
            this.obut__RepeatType_EveryYear.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut__RepeatType_EveryYear.ForeColor = Color.Black;
            this.obut__RepeatType_EveryYear.Location = new Point(280, 0);
            this.obut__RepeatType_EveryYear.Name = "obut__RepeatType_EveryYear";
            this.obut__RepeatType_EveryYear.Size = new Size(60, 0x1b);
            this.obut__RepeatType_EveryYear.TabIndex = 3;
            this.obut__RepeatType_EveryYear.Text = "每年";
            this.obut__RepeatType_EveryYear.UseVisualStyleBackColor = false;
            this.obut__RepeatType_EveryYear.Click += new EventHandler(this.obut_RepeatType);
            this.obut__RepeatType_EveryMonth.BackColor = Color.White;
            this.obut__RepeatType_EveryMonth.DD_IsMultiple_OnlyItem = false;
            this.obut__RepeatType_EveryMonth.DD_Value = "EveryMonth";
            this.obut__RepeatType_EveryMonth.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut__RepeatType_EveryMonth.FlatStyle = FlatStyle.Flat;
            this.obut__RepeatType_EveryMonth.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut__RepeatType_EveryMonth.ForeColor = Color.Black;
            this.obut__RepeatType_EveryMonth.Location = new Point(210, 0);
            this.obut__RepeatType_EveryMonth.Name = "obut__RepeatType_EveryMonth";
            this.obut__RepeatType_EveryMonth.Size = new Size(60, 0x1b);
            this.obut__RepeatType_EveryMonth.TabIndex = 3;
            this.obut__RepeatType_EveryMonth.Text = "每月";
            this.obut__RepeatType_EveryMonth.UseVisualStyleBackColor = false;
            this.obut__RepeatType_EveryMonth.Click += new EventHandler(this.obut_RepeatType);
            this.obut_RepeatType_EveryWeek.BackColor = Color.White;
            this.obut_RepeatType_EveryWeek.DD_IsMultiple_OnlyItem = false;
            this.obut_RepeatType_EveryWeek.DD_Value = "EveryWeek";
            this.obut_RepeatType_EveryWeek.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut_RepeatType_EveryWeek.FlatStyle = FlatStyle.Flat;
            this.obut_RepeatType_EveryWeek.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_RepeatType_EveryWeek.ForeColor = Color.Black;
            this.obut_RepeatType_EveryWeek.Location = new Point(140, 0);
            this.obut_RepeatType_EveryWeek.Name = "obut_RepeatType_EveryWeek";
            this.obut_RepeatType_EveryWeek.Size = new Size(60, 0x1b);
            this.obut_RepeatType_EveryWeek.TabIndex = 2;
            this.obut_RepeatType_EveryWeek.Text = "每周";
            this.obut_RepeatType_EveryWeek.UseVisualStyleBackColor = false;
            this.obut_RepeatType_EveryWeek.Click += new EventHandler(this.obut_RepeatType);
            this.obut_RepeatType_EveryDay.BackColor = Color.White;
            this.obut_RepeatType_EveryDay.DD_IsMultiple_OnlyItem = false;
            this.obut_RepeatType_EveryDay.DD_Value = "EveryDay";
            this.obut_RepeatType_EveryDay.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut_RepeatType_EveryDay.FlatStyle = FlatStyle.Flat;
            this.obut_RepeatType_EveryDay.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_RepeatType_EveryDay.ForeColor = Color.Black;
            this.obut_RepeatType_EveryDay.Location = new Point(70, 0);
            this.obut_RepeatType_EveryDay.Name = "obut_RepeatType_EveryDay";
            this.obut_RepeatType_EveryDay.Size = new Size(60, 0x1b);
            this.obut_RepeatType_EveryDay.TabIndex = 1;
            this.obut_RepeatType_EveryDay.Text = "每天";
            this.obut_RepeatType_EveryDay.UseVisualStyleBackColor = false;
            this.obut_RepeatType_EveryDay.Click += new EventHandler(this.obut_RepeatType);
            this.obut_RepeatType_NoRepeat.BackColor = Color.White;
            this.obut_RepeatType_NoRepeat.DD_IsDefault = true;
            this.obut_RepeatType_NoRepeat.DD_IsMultiple_OnlyItem = false;
            this.obut_RepeatType_NoRepeat.DD_Value = "NoRepeat";
            this.obut_RepeatType_NoRepeat.FlatAppearance.BorderColor = Color.OrangeRed;
            this.obut_RepeatType_NoRepeat.FlatStyle = FlatStyle.Flat;
            this.obut_RepeatType_NoRepeat.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_RepeatType_NoRepeat.ForeColor = Color.Black;
            this.obut_RepeatType_NoRepeat.Location = new Point(0, 0);
            this.obut_RepeatType_NoRepeat.Name = "obut_RepeatType_NoRepeat";
            this.obut_RepeatType_NoRepeat.Size = new Size(60, 0x1b);
            this.obut_RepeatType_NoRepeat.TabIndex = 0;
            this.obut_RepeatType_NoRepeat.Text = "不重复";
            this.obut_RepeatType_NoRepeat.UseVisualStyleBackColor = false;
            this.obut_RepeatType_NoRepeat.Click += new EventHandler(this.obut_RepeatType);
            this.obg_AdvanceMinute.Controls.Add(this.obut_AdvanceMinute_60);
            this.obg_AdvanceMinute.Controls.Add(this.obut_AdvanceMinute_30);
            this.obg_AdvanceMinute.Controls.Add(this.obut_AdvanceMinute_10);
            this.obg_AdvanceMinute.Controls.Add(this.obut_AdvanceMinute_5);
            this.obg_AdvanceMinute.Controls.Add(this.obut_AdvanceMinute_NoAdvance);
            this.obg_AdvanceMinute.DD_Color = Color.OrangeRed;
            this.obg_AdvanceMinute.DD_IsMultiple = false;
            this.obg_AdvanceMinute.DD_IsMustSelect = true;
            this.obg_AdvanceMinute.DD_LayoutInterval = 10;
            this.obg_AdvanceMinute.Location = new Point(0x69, 0xba);
            this.obg_AdvanceMinute.Name = "obg_AdvanceMinute";
            this.obg_AdvanceMinute.Size = new Size(0x163, 30);
            this.obg_AdvanceMinute.TabIndex = 0x42;
            this.obut_AdvanceMinute_60.BackColor = Color.White;
            this.obut_AdvanceMinute_60.DD_IsMultiple_OnlyItem = false;
            this.obut_AdvanceMinute_60.DD_Value = "60";
            this.obut_AdvanceMinute_60.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut_AdvanceMinute_60.FlatStyle = FlatStyle.Flat;
            this.obut_AdvanceMinute_60.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_AdvanceMinute_60.ForeColor = Color.Black;
            this.obut_AdvanceMinute_60.Location = new Point(280, 0);
            this.obut_AdvanceMinute_60.Name = "obut_AdvanceMinute_60";
            this.obut_AdvanceMinute_60.Size = new Size(60, 0x1b);
            this.obut_AdvanceMinute_60.TabIndex = 3;
            this.obut_AdvanceMinute_60.Text = "1小时";
            this.obut_AdvanceMinute_60.UseVisualStyleBackColor = false;
            this.obut_AdvanceMinute_30.BackColor = Color.White;
            this.obut_AdvanceMinute_30.DD_IsMultiple_OnlyItem = false;
            this.obut_AdvanceMinute_30.DD_Value = "30";
            this.obut_AdvanceMinute_30.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut_AdvanceMinute_30.FlatStyle = FlatStyle.Flat;
            this.obut_AdvanceMinute_30.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_AdvanceMinute_30.ForeColor = Color.Black;
            this.obut_AdvanceMinute_30.Location = new Point(210, 0);
            this.obut_AdvanceMinute_30.Name = "obut_AdvanceMinute_30";
            this.obut_AdvanceMinute_30.Size = new Size(60, 0x1b);
            this.obut_AdvanceMinute_30.TabIndex = 3;
            this.obut_AdvanceMinute_30.Text = "30分钟";
            this.obut_AdvanceMinute_30.UseVisualStyleBackColor = false;
            this.obut_AdvanceMinute_10.BackColor = Color.White;
            this.obut_AdvanceMinute_10.DD_IsMultiple_OnlyItem = false;
            this.obut_AdvanceMinute_10.DD_Value = "10";
            this.obut_AdvanceMinute_10.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut_AdvanceMinute_10.FlatStyle = FlatStyle.Flat;
            this.obut_AdvanceMinute_10.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_AdvanceMinute_10.ForeColor = Color.Black;
            this.obut_AdvanceMinute_10.Location = new Point(140, 0);
            this.obut_AdvanceMinute_10.Name = "obut_AdvanceMinute_10";
            this.obut_AdvanceMinute_10.Size = new Size(60, 0x1b);
            this.obut_AdvanceMinute_10.TabIndex = 2;
            this.obut_AdvanceMinute_10.Text = "10分钟";
            this.obut_AdvanceMinute_10.UseVisualStyleBackColor = false;
            this.obut_AdvanceMinute_5.BackColor = Color.White;
            this.obut_AdvanceMinute_5.DD_IsMultiple_OnlyItem = false;
            this.obut_AdvanceMinute_5.DD_Value = "5";
            this.obut_AdvanceMinute_5.FlatAppearance.BorderColor = Color.FromArgb(0xee, 0xf1, 0xf3);
            this.obut_AdvanceMinute_5.FlatStyle = FlatStyle.Flat;
            this.obut_AdvanceMinute_5.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_AdvanceMinute_5.ForeColor = Color.Black;
            this.obut_AdvanceMinute_5.Location = new Point(70, 0);
            this.obut_AdvanceMinute_5.Name = "obut_AdvanceMinute_5";
            this.obut_AdvanceMinute_5.Size = new Size(60, 0x1b);
            this.obut_AdvanceMinute_5.TabIndex = 1;
            this.obut_AdvanceMinute_5.Text = "5分钟";
            this.obut_AdvanceMinute_5.UseVisualStyleBackColor = false;
            this.obut_AdvanceMinute_NoAdvance.BackColor = Color.White;
            this.obut_AdvanceMinute_NoAdvance.DD_IsDefault = true;
            this.obut_AdvanceMinute_NoAdvance.DD_IsMultiple_OnlyItem = false;
            this.obut_AdvanceMinute_NoAdvance.DD_Value = "0";
            this.obut_AdvanceMinute_NoAdvance.FlatAppearance.BorderColor = Color.OrangeRed;
            this.obut_AdvanceMinute_NoAdvance.FlatStyle = FlatStyle.Flat;
            this.obut_AdvanceMinute_NoAdvance.Font = new Font("SimSun", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.obut_AdvanceMinute_NoAdvance.ForeColor = Color.Black;
            this.obut_AdvanceMinute_NoAdvance.Location = new Point(0, 0);
            this.obut_AdvanceMinute_NoAdvance.Name = "obut_AdvanceMinute_NoAdvance";
            this.obut_AdvanceMinute_NoAdvance.Size = new Size(60, 0x1b);
            this.obut_AdvanceMinute_NoAdvance.TabIndex = 0;
            this.obut_AdvanceMinute_NoAdvance.Text = "不提前";
            this.obut_AdvanceMinute_NoAdvance.UseVisualStyleBackColor = false;
            this.txt_Content.Location = new Point(0x69, 0xdf);
            this.txt_Content.Multiline = true;
            this.txt_Content.Name = "txt_Content";
            this.txt_Content.Size = new Size(0x154, 0x41);
            this.txt_Content.TabIndex = 0x44;
            this.label10.AutoSize = true;
            this.label10.Location = new Point(0x43, 0xe2);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x23, 12);
            this.label10.TabIndex = 0x43;
            this.label10.Text = "内容:";
            this.errorProvider1.ContainerControl = this;
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0x3a, 0x11);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x2f, 12);
            this.label11.TabIndex = 0x45;
            this.label11.Text = "发起人:";
            this.label_CreateUserId.AutoSize = true;
            this.label_CreateUserId.Location = new Point(0x6a, 0x11);
            this.label_CreateUserId.Name = "label_CreateUserId";
            this.label_CreateUserId.Size = new Size(0x11, 12);
            this.label_CreateUserId.TabIndex = 70;
            this.label_CreateUserId.Text = "..";
            this.label13.AutoSize = true;
            this.label13.Location = new Point(0x2e, 0x2a);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0x3b, 12);
            this.label13.TabIndex = 0x47;
            this.label13.Text = "发起时间:";
            this.label_CreateTime.AutoSize = true;
            this.label_CreateTime.Location = new Point(0x6a, 0x2a);
            this.label_CreateTime.Name = "label_CreateTime";
            this.label_CreateTime.Size = new Size(0x11, 12);
            this.label_CreateTime.TabIndex = 0x48;
            this.label_CreateTime.Text = "..";
            this.SelmulContainer_Target.DD_LayoutInterval = 5;
            this.SelmulContainer_Target.DD_Linklabel_Text = "选择..";
            this.SelmulContainer_Target.DD_ShowModel = ErpSelectMultipleContainer.ShowModelEnum.Open;
            this.SelmulContainer_Target.Location = new Point(0x69, 0x40);
            this.SelmulContainer_Target.Name = "SelmulContainer_Target";
            this.SelmulContainer_Target.Size = new Size(0x16c, 0x18);
            this.SelmulContainer_Target.TabIndex = 0x49;
            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Red;
            this.label12.Location = new Point(0x1c0, 0xe3);
            this.label12.Name = "label12";
            this.label12.Size = new Size(11, 12);
            this.label12.TabIndex = 0x4a;
            this.label12.Text = "*";
            this.but_del.BackColor = Color.FromArgb(0xf9, 0x9b, 0x65);
            this.but_del.FlatStyle = FlatStyle.Flat;
            this.but_del.ForeColor = Color.White;
            this.but_del.Location = new Point(0x17a, 3);
            this.but_del.Name = "but_del";
            this.but_del.Size = new Size(50, 0x17);
            this.but_del.TabIndex = 4;
            this.but_del.Text = "删除";
            this.but_del.UseVisualStyleBackColor = false;
            this.but_del.Visible = false;
            this.but_del.Click += new EventHandler(this.but_del_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1e7, 0x184);
            base.Name = "RemindInfoForm";
            this.Text = "RemindInfoForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_body.PerformLayout();
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.obg_RepeatType.ResumeLayout(false);
            this.obg_AdvanceMinute.ResumeLayout(false);
            ((ISupportInitialize)this.errorProvider1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
