/*
 * Shows a paged reminder list on the left and a month calendar with per-day reminder counts on the
 * right. Two fields hold the shared state: the list mode `_getListType` and the chosen day
 * `_dateTime`. Either the radio buttons (through the search handler) or a calendar day click sets
 * them, then `LoadData` has `GetSearchArgs` copy them and the page into `_req`, runs the remote
 * query through `AsynCall` and binds the rows. Opening a row shows a record or info dialog, chosen
 * by mode, and reloads the list when the dialog reports a change. Calendar range changes run a
 * separate query whose results are tallied per day.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evsaria.House.Erp;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity.Remind;
using Evsaria.House.Erp.ErpControl;
using Evsaria.House.Erp.Ui;
using Partner.Common;
using PridaRel.Client.Common;

namespace Evsaria.House.Erp.Ui.Remind
{
    public class RemindListForm : DataListBaseForm
    {
        #region 变量

        /// <summary>
        /// One request object is reused for every load, so values set once, such as `OrderBy`,
        /// carry over between calls.
        /// </summary>
        private ErpPageListReq _req = new ErpPageListReq(new ErpReqArgsV3());
        /// <summary>
        /// Starts as `Wait` to match `rbut_wait`, which the designer checks by default; only a
        /// calendar day click sets `Day`.
        /// </summary>
        private RemindGetListTypeEnum _getListType=RemindGetListTypeEnum.Wait;
        /// <summary>
        /// Read only in `Day` mode; it stays at the minimum date until a day is clicked, though it
        /// is always sent in the request args.
        /// </summary>
        private DateTime _dateTime = ConvertUtils.MinDateTime;

        #endregion

        #region 构造

        public RemindListForm()
        {
            // Must come before `Init`, which wires handlers onto the designer-created controls.
            InitializeComponent();

            Init();
        }

        #endregion

        #region 方法

        /// <summary>
        /// The dialog is chosen by the current list mode, not by the row. In `Wait` and `Day` the
        /// record dialog opens with both ids; in `Create` and `TargetUser` the info dialog opens
        /// with `RemindId` alone.
        /// </summary>
        private void ShowInfoForm( Hashtable info)
        {
            HashtableConvert item = new HashtableConvert(info);
            
            if (_getListType == RemindGetListTypeEnum.Wait || _getListType==RemindGetListTypeEnum.Day)
            {
                this.ShowRecordForm(item.GetInt("RemindId"), item.GetInt("RecordId"));
            }
            else if (_getListType == RemindGetListTypeEnum.Create || _getListType == RemindGetListTypeEnum.TargetUser)
            {
                this.ShowInfoForm(item.GetInt("RemindId"));
            }
        }

        /// <summary>
        /// Modal; data is loaded before showing. The list reloads on the current page only when the
        /// dialog sets `IsUpdate`.
        /// </summary>
        private void ShowRecordForm(int remindId,int recordId)
        {
            using (RemindRecordForm form = new RemindRecordForm(remindId, recordId))
            {
                form.LoadData();
                form.ShowDialog();
                if (form.IsUpdate)
                {
                    this.LoadData();
                }
            }
        }

        /// <summary>
        /// The add button also reaches this with id 0, so one dialog serves both opening and
        /// adding.
        /// </summary>
        private void ShowInfoForm(int remindId)
        {
            using (RemindInfoForm form = new RemindInfoForm(remindId))
            {
                form.LoadData();
                form.ShowDialog();
                if (form.IsUpdate)
                {
                    this.LoadData();
                }
            }
        }

        #region Init

        private void Init()
        {
            _panel_left_top_visible = false;
            _panel_left_bottom_visible = false;

            this.panel_left_Search.DD_SetSearchButtonDepend(panel1);
            // If no radio button is checked, as after a calendar day click cleared them all, the
            // mode stays `Day`. Resetting to page 1 keeps a smaller result set from leaving the
            // pager past its last page.
            this.panel_left_Search.DD_SearchHandler = () =>
            {
                if (this.rbut_wait.Checked)
                    _getListType = RemindGetListTypeEnum.Wait;
                else if (this.rbut_create.Checked)
                    _getListType = RemindGetListTypeEnum.Create;
                else if (this.rbut_targetuser.Checked)
                    _getListType = RemindGetListTypeEnum.TargetUser;

                this.pager.PageIndex = 1;
                this.LoadData();
            };

            InitFunctionPanel();

            this.Dgv_Init();

            // Selecting a day switches the list to `Day` mode. Changing the shown range refreshes
            // only the calendar counts.
            this.calendar.DD_SelectDayHandler = this.calendar_SelectDay;
            this.calendar.DD_DateChangedHandler = this.calendar_DateChanged;

            this.pager.PageIndexChanged += this.pager_PageIndexChanged;
        }

        #endregion
        #region InitFunctionPanel

        private void InitFunctionPanel()
        {
            this.Layout_FunctionButton();
        }

        #endregion

        #region GetSearchArgs

        /// <summary>
        /// Fills paging, the mode and the date into `_req`, then builds exactly one search-panel
        /// condition item for the mode, with ids 1 to 4 in enum order, and binds it to the panel.
        /// </summary>
        private void GetSearchArgs()
        {
            _req.PageSize = CompanyUserHousePageSize.PageSize;
            _req.PageIndex = this.pager.PageIndex;

            List<ErpSearchPanel.DD_ConditionItem> cis = new List<ErpSearchPanel.DD_ConditionItem>();
            _req.Args.Set("GetListType", _getListType);
            _req.Args.Set("DateTime", _dateTime);
            switch (_getListType)
            {
                case RemindGetListTypeEnum.Wait:
                    cis.Add(ErpSearchPanel.DD_ConditionItem.Create(1, "Wait",EnumText.Get<RemindGetListTypeEnum>(_getListType), false));
                    break;
                case RemindGetListTypeEnum.Day:
                    {
                        string text = "";
                        // Compares year, month and day against the server clock rather than the
                        // local one. A day matching the server's date shows "今天"; any other day
                        // shows its formatted date.
                        if (_dateTime.Year == HouseClient.HouseGlobal.SrvDateTime.Year 
                            && _dateTime.Month == HouseClient.HouseGlobal.SrvDateTime.Month 
                            && _dateTime.Day == HouseClient.HouseGlobal.SrvDateTime.Day)
                        {
                            text = "今天";
                        }
                        else
                        {
                            text = ConvertUtils.ToDateTimeToYYYYMMDDString(_dateTime);
                        }
                        
                        cis.Add(ErpSearchPanel.DD_ConditionItem.Create(2, "Day", text, false));
                    }
                    break;
                case RemindGetListTypeEnum.Create:
                    cis.Add(ErpSearchPanel.DD_ConditionItem.Create(3, "Create", EnumText.Get<RemindGetListTypeEnum>(_getListType), false));
                    break;
                case RemindGetListTypeEnum.TargetUser:
                    cis.Add(ErpSearchPanel.DD_ConditionItem.Create(4, "TargetUser", EnumText.Get<RemindGetListTypeEnum>(_getListType), false));
                    break;
            }
            // The default newest-first sort is applied only while `OrderBy` is empty, in practice
            // on the first load, so a later order set on `_req` is kept.
            if (string.IsNullOrEmpty(_req.OrderBy))
            {
                _req.OrderBy = "AddTime_d";
                _req.OrderByText = "添加时间↓";
            }
            this.panel_left_Search.DD_BindData(cis);
        }

        #endregion

        #region LoadData

        /// <summary>
        /// Search args are gathered on the calling thread before `AsynCall`. The first delegate
        /// assigns `resp` from the service, and the second reads it to set the pager and bind rows,
        /// so the second depends on the first having run.
        /// </summary>
        private void LoadData()
        {
            this.GetSearchArgs();

            ErpPageListResp resp=null;
            CompanyClientGlobal.Root.AsynCall(dgv, panel_main
				, () =>
				{
					resp = ErpService.Remind_Info_GetList(CompanyClientGlobal.Root.JoinCompanyInfo, _req);
				}
				, () =>
				{
					this.pager.SetPager(resp.PageCount, resp.DataCount);
					this.Dgv_BindData(resp.GetDataList<Hashtable>());
				});
        }

        #endregion

        #region Dgv

        private void Dgv_Init()
        {
            this.dgv.InitEnd();

            // The header row reports `RowIndex` -1 and is ignored. Any data cell opens the row
            // from its `Tag`.
            this.dgv.CellDoubleClick += (object sender, DataGridViewCellEventArgs e) =>
            {
                if (e.RowIndex > -1)
                {
                    Hashtable info = this.dgv.Rows[e.RowIndex].Tag as Hashtable;
                    this.ShowInfoForm(info);
                }
            };

            this.dgv.CellContentClick += (object sender, DataGridViewCellEventArgs e) =>
            {
                if (e.RowIndex < 0)
                    return;

                // A single click opens the row only in the link column that shows the reminder
                // number.
                if (dgv.Columns[e.ColumnIndex].Name == Col_RemindId.Name)
                {
                    Hashtable info = this.dgv.Rows[e.RowIndex].Tag as Hashtable;
                    this.ShowInfoForm(info);
                }
            };
           
        }

        /// <summary>
        /// Clears the old rows and grid tag before rebinding. The confirm-state column is shown
        /// only in `Wait` and `Day`, the same modes that open the record dialog.
        /// </summary>
        private void Dgv_BindData(List<Hashtable> list)
        {
            this.dgv.Rows.Clear();
            this.dgv.Tag = new DataGridViewTag();

            switch (_getListType)
            {
                case RemindGetListTypeEnum.Wait:
                    Col_ConfirmState.Visible = true;
                    break;
                case RemindGetListTypeEnum.Day:
                    Col_ConfirmState.Visible = true;
                    break;
                case RemindGetListTypeEnum.Create:
                    Col_ConfirmState.Visible = false;
                    break;
                case RemindGetListTypeEnum.TargetUser:
                    Col_ConfirmState.Visible = false;
                    break;
            }

            foreach (Hashtable item in list)
            {
                this.Dgv_AddRow(item);
            }
        }

        private void Dgv_AddRow(Hashtable item)
        {
            HashtableConvert m_item = new HashtableConvert(item);
            
            // `Rows.Add()` returns the new row's index, which is used to fetch that row.
            DataGridViewRow row = this.dgv.Rows[this.dgv.Rows.Add()];

            row.Cells[Col_RemindId.Name].Value = RemindInfo.CreateSysNO(m_item.GetInt("RemindId"));
            row.Cells[Col_CreateUserId.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(m_item.GetInt("CreateUserId"));
            // Times are shown to the minute as year.month.day hour:minute.
            row.Cells[Col_BeginTime.Name].Value = m_item.GetDateTime("BeginTime").ToString("yyyy.MM.dd HH:mm");
            row.Cells[Col_EndTime.Name].Value = m_item.GetDateTime("EndTime").ToString("yyyy.MM.dd HH:mm");
            row.Cells[Col_Content.Name].Value = m_item.GetString("Content");
            row.Cells[Col_Content.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            row.Cells[Col_ConfirmState.Name].Value = EnumText.Get<RemindConfirmStateEnum>(m_item.Get<RemindConfirmStateEnum>("ConfirmState"));

            // Keeps the raw hashtable on the row so the click handlers can pass it to
            // `ShowInfoForm`.
            row.Tag = item;
        }

        #endregion

        #region calendar

        /// <summary>
        /// Separate from the list query; it runs through the same `AsynCall` with the grid and main
        /// panel, and `list` is set by the first delegate before the second reads it.
        /// </summary>
        private void Calendar_LoadData(DateTime beginTime,DateTime endTime)
        {
            List<RemindInfo> list=null;
            CompanyClientGlobal.Root.AsynCall(dgv, panel_main
                , () =>
                {
                    list = ErpService.Remind_Info_GetList_Calendar(CompanyClientGlobal.Root.JoinCompanyInfo, beginTime, endTime);
                }
                , () =>
                {
                    this.Calendar_Statistics(list);
                });

        }

        /// <summary>
        /// For each day cell, counts the reminders that `IsAdapter` matches to that date, so the
        /// work is days × reminders. For example, 35 shown days and 20 reminders make 700 checks.
        /// </summary>
        private void Calendar_Statistics(List<RemindInfo> list)
        {
            calendar.BindDayData(dayItem =>
                {
                    foreach (RemindInfo m in list)
                    {
                        if (RemindDateAdapter.IsAdapter(m, dayItem.Date) == true)
                        {
                            dayItem.Count += 1;
                        }
                    }
                });
        }

        #endregion

        #endregion

        #region 事件

        /// <summary>
        /// Only the list loads here; calendar counts arrive through the date-changed handler.
        /// </summary>
        private void RemindListForm_Load(object sender, EventArgs e)
        {
            this.LoadData();
        }

        private void pager_PageIndexChanged(object sender, EventArgs e)
        {
            this.LoadData();
        }
        /// <summary>
        /// Passes 0 as the reminder id to the info dialog.
        /// </summary>
        private void but_add_Click(object sender, EventArgs e)
        {
            this.ShowInfoForm(0);
        }

        /// <summary>
        /// Unchecks every radio button so none of them suggests a mode other than the chosen day.
        /// The pager index is left as it is.
        /// </summary>
        private void calendar_SelectDay(ErpMonthCalendar.DayItem dayItem)
        {
            this.rbut_wait.Checked = false;
            this.rbut_create.Checked = false;
            this.rbut_targetuser.Checked = false;

            _getListType = RemindGetListTypeEnum.Day;
            _dateTime = dayItem.Date;

            this.LoadData();
        }
        /// <summary>
        /// The first and last day items of the new range become the begin and end of the calendar
        /// query.
        /// </summary>
        private void calendar_DateChanged(ErpMonthCalendar.DayItem dayItemB, ErpMonthCalendar.DayItem dayItemE)
        {
            Calendar_LoadData(dayItemB.Date, dayItemE.Date);
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private ErpMonthCalendar calendar;
        private ErpDataGridView dgv;
        private ErpButton1 but_add;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbut_targetuser;
        private System.Windows.Forms.RadioButton rbut_create;
        private System.Windows.Forms.RadioButton rbut_wait;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridViewLinkColumn Col_RemindId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_ConfirmState;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_CreateUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_BeginTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_EndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Content;

        /// <summary>
        /// Disposes designer components before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of `AddRange` sets the grid column order. The column names are the keys that
        /// `Dgv_AddRow` and the click handler use to find cells.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle contentStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.calendar = new ErpMonthCalendar();
            this.dgv = new ErpDataGridView();
            this.Col_RemindId = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Col_ConfirmState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_CreateUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_BeginTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_EndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Content = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.but_add = new ErpButton1();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbut_targetuser = new System.Windows.Forms.RadioButton();
            this.rbut_create = new System.Windows.Forms.RadioButton();
            this.rbut_wait = new System.Windows.Forms.RadioButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.panel_right.SuspendLayout();
            this.panel_left_data.SuspendLayout();
            this.panel_left_data_dgv.SuspendLayout();
            this.panel_left_data_page.SuspendLayout();
            this.panel_left.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_left_Search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_right
            // 
            this.panel_right.Controls.Add(this.calendar);
            this.panel_right.Location = new System.Drawing.Point(763, 0);
            this.panel_right.Size = new System.Drawing.Size(405, 719);
            // 
            // panel_left_data
            // 
            this.panel_left_data.Location = new System.Drawing.Point(0, 104);
            this.panel_left_data.Size = new System.Drawing.Size(757, 427);
            // 
            // panel_left_data_dgv
            // 
            this.panel_left_data_dgv.Controls.Add(this.dgv);
            this.panel_left_data_dgv.Size = new System.Drawing.Size(757, 400);
            // 
            // panel_left_data_page
            // 
            this.panel_left_data_page.Location = new System.Drawing.Point(0, 401);
            // 
            // panel_left_bottom
            // 
            this.panel_left_bottom.Size = new System.Drawing.Size(757, 128);
            // 
            // panel_left
            // 
            this.panel_left.Size = new System.Drawing.Size(757, 719);
            // 
            // panel_left_Search
            // 
            this.panel_left_Search.Controls.Add(this.but_add);
            this.panel_left_Search.Controls.Add(this.panel1);
            this.panel_left_Search.DD_Button_More_Visible = false;
            this.panel_left_Search.DD_IsShowClear = false;
            this.panel_left_Search.Size = new System.Drawing.Size(757, 74);
            // 
            // calendar
            // 
            this.calendar.AutoSize = true;
            this.calendar.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.calendar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.calendar.Location = new System.Drawing.Point(8, 7);
            this.calendar.Name = "calendar";
            this.calendar.Size = new System.Drawing.Size(390, 400);
            this.calendar.TabIndex = 0;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.dgv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgv.ColumnHeadersHeight = 22;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_RemindId,
            this.Col_ConfirmState,
            this.Col_CreateUserId,
            this.Col_BeginTime,
            this.Col_EndTime,
            this.Col_Content});
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(229, 243, 255);
            cellStyle.SelectionForeColor = System.Drawing.Color.Black;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = cellStyle;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new System.Drawing.Point(0, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 30;
            this.dgv.Size = new System.Drawing.Size(757, 400);
            this.dgv.TabIndex = 0;
            // 
            // Col_RemindId
            // 
            this.Col_RemindId.FillWeight = 10F;
            this.Col_RemindId.HeaderText = "编号";
            this.Col_RemindId.Name = "Col_RemindId";
            this.Col_RemindId.ReadOnly = true;
            this.Col_RemindId.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Col_ConfirmState
            // 
            this.Col_ConfirmState.FillWeight = 10F;
            this.Col_ConfirmState.HeaderText = "状态";
            this.Col_ConfirmState.Name = "Col_ConfirmState";
            this.Col_ConfirmState.ReadOnly = true;
            // 
            // Col_CreateUserId
            // 
            this.Col_CreateUserId.FillWeight = 10F;
            this.Col_CreateUserId.HeaderText = "发起人";
            this.Col_CreateUserId.Name = "Col_CreateUserId";
            this.Col_CreateUserId.ReadOnly = true;
            this.Col_CreateUserId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_BeginTime
            // 
            this.Col_BeginTime.FillWeight = 14F;
            this.Col_BeginTime.HeaderText = "开始时间";
            this.Col_BeginTime.Name = "Col_BeginTime";
            this.Col_BeginTime.ReadOnly = true;
            this.Col_BeginTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_EndTime
            // 
            this.Col_EndTime.FillWeight = 14F;
            this.Col_EndTime.HeaderText = "结束时间";
            this.Col_EndTime.Name = "Col_EndTime";
            this.Col_EndTime.ReadOnly = true;
            this.Col_EndTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Col_Content
            // 
            contentStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.Col_Content.DefaultCellStyle = contentStyle;
            this.Col_Content.FillWeight = 40F;
            this.Col_Content.HeaderText = "内容";
            this.Col_Content.Name = "Col_Content";
            this.Col_Content.ReadOnly = true;
            this.Col_Content.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // but_add
            // 
            this.but_add.BackColor = System.Drawing.Color.FromArgb(249, 155, 101);
            this.but_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.but_add.ForeColor = System.Drawing.Color.White;
            this.but_add.Location = new System.Drawing.Point(14, 7);
            this.but_add.Name = "but_add";
            this.but_add.Size = new System.Drawing.Size(66, 23);
            this.but_add.TabIndex = 0;
            this.but_add.Text = "新加提醒";
            this.but_add.UseVisualStyleBackColor = false;
            this.but_add.Click += new System.EventHandler(this.but_add_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbut_targetuser);
            this.panel1.Controls.Add(this.rbut_create);
            this.panel1.Controls.Add(this.rbut_wait);
            this.panel1.Location = new System.Drawing.Point(397, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(249, 20);
            this.panel1.TabIndex = 2;
            // 
            // rbut_targetuser
            // 
            this.rbut_targetuser.AutoSize = true;
            this.rbut_targetuser.Location = new System.Drawing.Point(177, 3);
            this.rbut_targetuser.Name = "rbut_targetuser";
            this.rbut_targetuser.Size = new System.Drawing.Size(71, 16);
            this.rbut_targetuser.TabIndex = 2;
            this.rbut_targetuser.Text = "发给我的";
            this.rbut_targetuser.UseVisualStyleBackColor = true;
            // 
            // rbut_create
            // 
            this.rbut_create.AutoSize = true;
            this.rbut_create.Location = new System.Drawing.Point(89, 3);
            this.rbut_create.Name = "rbut_create";
            this.rbut_create.Size = new System.Drawing.Size(71, 16);
            this.rbut_create.TabIndex = 1;
            this.rbut_create.Text = "我发起的";
            this.rbut_create.UseVisualStyleBackColor = true;
            // 
            // rbut_wait
            // 
            this.rbut_wait.AutoSize = true;
            this.rbut_wait.Checked = true;
            this.rbut_wait.Location = new System.Drawing.Point(4, 3);
            this.rbut_wait.Name = "rbut_wait";
            this.rbut_wait.Size = new System.Drawing.Size(71, 16);
            this.rbut_wait.TabIndex = 0;
            this.rbut_wait.TabStop = true;
            this.rbut_wait.Text = "全部待办";
            this.rbut_wait.UseVisualStyleBackColor = true;
            // 
            // RemindListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1168, 719);
            this.Name = "RemindListForm";
            this.Text = "RemindListForm";
            this.Load += new System.EventHandler(this.RemindListForm_Load);
            this.panel_right.ResumeLayout(false);
            this.panel_right.PerformLayout();
            this.panel_left_data.ResumeLayout(false);
            this.panel_left_data_dgv.ResumeLayout(false);
            this.panel_left_data_page.ResumeLayout(false);
            this.panel_left.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_left_Search.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
