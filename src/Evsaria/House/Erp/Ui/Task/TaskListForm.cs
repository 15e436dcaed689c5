/*
 * Shows company tasks in a paged grid with filters, click-to-sort date headers and a follow-up
 * grid below it. Every reload goes through LoadData: GetSearchArgs copies the filter controls,
 * page and sort into the shared _req and rebuilds the condition chips, then the service result
 * fills the grid. Each grid row keeps its TaskInfo in Row.Tag, which the click, double-click and
 * delete handlers read back. The task whose follow-ups are shown is kept in the follow-up label's
 * Tag, and the write-follow-up button reads it from there. After an edit, create, delete or
 * business-form update reports a change, the list is loaded again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using HouseClient;
using HouseClient.WebInfoExtracter;
using Evsaria.House.Erp.ErpControl;
using Evsaria.House.Erp.Common.Entity.Task;
using Evsaria.House.Erp.Common.Entity.Customer;
using PridaRel.Client.Common;
using Evsaria.House.Erp.Ui.CustomerManager;

namespace Evsaria.House.Erp.Ui.Task
{
    public partial class TaskListForm : DataListBaseForm
    {
        /// <summary>
        /// One request object is reused for every load, so the filters, page index and sort order
        /// set here persist between calls and across header clicks.
        /// </summary>
        ErpPageListReq _req = new ErpPageListReq(new ErpReqArgsV3());

        public TaskListForm()
        {
            InitializeComponent();
            // These flags are set after InitializeComponent and before Init, which hide the top
            // left panel and show the bottom follow-up panel.
            this._panel_left_top_visible = false;
            this._panel_left_bottom_visible = true;
            Init();
        }

        private void Init()
        {
            InitFunctionPanel();

            ErpWinControlUtility.BindComboBoxByEnum<TaskBusinessTypeEnum>(cbox_BusinessType, true);
            ErpWinControlUtility.BindComboBoxByEnum<TaskStateEnum>(cbox_TaskState, true);

            // The task-state filter starts on Wait, so the first load lists only waiting tasks.
            ErpWinControlUtility.SetComboBoxByValue(cbox_TaskState, TaskStateEnum.Wait.ToString());
          
            ErpWinControlUtility.BindCompanyUser(cbox_ExecutorUserId, CompanyClientGlobal.Root.GetActiveCompanyUserInfoList(), "全部");

            // The end-time pickers start blank, so GetSearchArgs reads both as MinDateTime and the
            // first load has no end-time filter.
            ClearPicker(null, null);
            
            panel_left_Search.DD_SetSearchButtonDepend(button_ClearTime);
            panel_left_Search.DD_SearchHandler = () => LoadData();
            // A new search resets the pager to page 1 before loading, so changed filters never ask
            // for a page beyond the new result count.
            panel_left_Search.DD_SearchHandler = () => { pager.PageIndex = 1; LoadData(); };
            // Closing a condition chip resets only the matching control (or all of them for
            // "clear"). LoadData then rebuilds the chips from the controls, so the closed chip
            // disappears. The page index is not reset here.
            panel_left_Search.DD_ClosedHandler += (item) =>
            {
                RemoveSearchArgs(item);
                LoadData();
            };

            dataGridView.InitEnd();
            Col_BusinessId.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            Col_TaskRemarks.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            dataGridView.CellClick += (sender, e) =>
            {
                // A row index of -1 means a column header was clicked. Only the three date columns
                // change the sort; any other header leaves orderText empty, so nothing reloads.
                if (e.RowIndex == -1)
                {
                    DataGridViewColumn Col = dataGridView.Columns[e.ColumnIndex];
                    DataGridViewColumnHeaderCell HeaderCell = dataGridView.Columns[e.ColumnIndex].HeaderCell;

                    string order = _req.OrderBy;
                    string orderText = string.Empty;

                    if (Col.Name == Col_AddTime.Name)
                    {
                        // All three sort glyphs are cleared first, so only the clicked column
                        // shows an arrow.
                        ClearOrderColumns();
                        // Clicking the same header toggles between ascending and descending. For
                        // example, when OrderBy is "AddTime_a" the next click gives "AddTime_d".
                        // When a different column held the sort, the first click always starts
                        // descending.
                        if (_req.OrderBy.ContainsString("AddTime_a"))
                        {
                            orderText = "创建时间↓";
                            order = "AddTime_d";
                            HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }
                        else if (_req.OrderBy.ContainsString("AddTime_d"))
                        {
                            orderText = "创建时间↑";
                            order = "AddTime_a";
                            HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }
                        else
                        {
                            orderText = "创建时间↓";
                            order = "AddTime_d";
                            HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }
                    }
                    else if (Col.Name == Col_ExecutorStartTime.Name)
                    {
                        ClearOrderColumns();
                        if (_req.OrderBy.ContainsString("ExecutorStartTime_a"))
                        {
                            orderText = "开始时间↓";
                            order = "ExecutorStartTime_d";
                            HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }
                        else if (_req.OrderBy.ContainsString("ExecutorStartTime_d"))
                        {
                            orderText = "开始时间↑";
                            order = "ExecutorStartTime_a";
                            HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }
                        else
                        {
                            orderText = "开始时间↓";
                            order = "ExecutorStartTime_d";
                            HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }
                    }
                    else if (Col.Name == Col_ExecutorEndTime.Name)
                    {
                        ClearOrderColumns();
                        if (_req.OrderBy.ContainsString("ExecutorEndTime_a"))
                        {
                            orderText = "截止时间↓";
                            order = "ExecutorEndTime_d";
                            HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }
                        else if (_req.OrderBy.ContainsString("ExecutorEndTime_d"))
                        {
                            orderText = "截止时间↑";
                            order = "ExecutorEndTime_a";
                            HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                        }
                        else
                        {
                            orderText = "截止时间↓";
                            order = "ExecutorEndTime_d";
                            HeaderCell.SortGlyphDirection = SortOrder.Descending;
                        }
                    }
                    // The sort is stored in _req only for the date columns, then the list is
                    // reloaded with it.
                    if (!string.IsNullOrEmpty(orderText))
                    {
                        _req.OrderByText = orderText;
                        _req.OrderBy = order;
                        LoadData();
                    }
                }
            };
            dataGridView.CellDoubleClick+= (sender, e) =>
            {
                // A double-click on any data row opens the task and loads its follow-ups; header
                // double-clicks are ignored.
                if (e.RowIndex > -1)
                {
                    TaskInfo info = dataGridView.Rows[e.RowIndex].Tag as TaskInfo;
                    LoadFollowUp(info);
                    ShowTaskInfo(info.TaskId);
                }
            };
            dataGridView.CellContentClick += (sender, e) =>
            {
                if (e.RowIndex < 0) return;
                // Only link cells react: the task-number link edits the task and loads its
                // follow-ups, the follow-up link only refreshes the lower grid, and the business
                // link opens the related record.
                if (dataGridView.Columns[e.ColumnIndex].Name == Col_TaskId.Name)
                {
                    TaskInfo info = dataGridView.Rows[e.RowIndex].Tag as TaskInfo;
                    LoadFollowUp(info);
                    ShowTaskInfo(info.TaskId);
                }
                else if (dataGridView.Columns[e.ColumnIndex].Name == Col_FollowUp.Name)
                {
                    TaskInfo info = dataGridView.Rows[e.RowIndex].Tag as TaskInfo;
                    LoadFollowUp(info);
                }
                else if (dataGridView.Columns[e.ColumnIndex].Name == Col_BusinessId.Name)
                {
                    TaskInfo info = dataGridView.Rows[e.RowIndex].Tag as TaskInfo;
                    ShowBusinessInfoForm(info);
                }
            };
        }

        #region FunctionPanel

        private void InitFunctionPanel()
        {
            // Group 0 holds the create button and group 1 the selection buttons. Delete is added
            // to group 1 only for managers and store managers, so other users never see it.
            _functionPanel_buttonList[0].Add(but_add);
            _functionPanel_buttonList[1].Add(but_all);
            if (CompanyClientGlobal.Root.CurrentUserRole.IsManager || CompanyClientGlobal.Root.CurrentUserRole.IsStoreManager)
            {
                _functionPanel_buttonList[1].Add(but_delete);
            }
            this.Layout_FunctionButton();
        }

        #endregion

        #region 搜索

        private void RemoveSearchArgs(ErpSearchPanel.DD_ConditionItem item)
        {
            // Keys match those created in GetSearchArgs; the "clear" key resets every filter at
            // once.
            if (item.Key == "BusinessType" || item.Key == "clear")
            {
                cbox_BusinessType.SelectedIndex = 0;
            }
            if (item.Key == "TaskState" || item.Key == "clear")
            {
                cbox_TaskState.SelectedIndex = 0;
            }
            if (item.Key == "ExecutorUserId" || item.Key == "clear")
            {
                cbox_ExecutorUserId.SelectedIndex = 0;
            }           
            if (item.Key == "ExecutorEndTime" || item.Key == "clear")
            {
                ClearPicker(null,null);
            }           
            // An emptied sort is not kept empty, because GetSearchArgs puts back the default
            // AddTime_d order on the next load, so the sort chip always comes back.
            if (item.Key == "OrderBy" || item.Key == "clear")
            {
                _req.OrderBy = String.Empty;
                _req.OrderByText = String.Empty;
            }
            
        }

        private void GetSearchArgs()
        {
            // Page size and page index are copied into _req on every call, so a pager change takes
            // effect without other code writing them.
            _req.PageSize = CompanyUserHousePageSize.PageSize;
            _req.PageIndex = pager.PageIndex;

            List<ErpSearchPanel.DD_ConditionItem> list = new List<ErpSearchPanel.DD_ConditionItem>();

            TaskBusinessTypeEnum BusinessType = cbox_BusinessType.GetComboBoxValue<TaskBusinessTypeEnum>();
            // The value is sent even when no filter is chosen. A chip is shown only for values
            // above -1.
            _req.Args.Set("BusinessType",BusinessType);
            if ((int)BusinessType > -1)
            {
                list.Add(ErpSearchPanel.DD_ConditionItem.Create(1, "BusinessType", "分类:" + cbox_BusinessType.Text));
            }    

            TaskStateEnum TaskState = cbox_TaskState.GetComboBoxValue<TaskStateEnum>();
            _req.Args.Set("TaskState", TaskState);
            if ((int)TaskState > -1)
            {
                list.Add(ErpSearchPanel.DD_ConditionItem.Create(2, "TaskState", "状态:" + cbox_TaskState.Text));
            }    
         
            int ExecutorUserId = cbox_ExecutorUserId.GetComboBoxValue<int>();
            _req.Args.Set("ExecutorUserId", ExecutorUserId);
            // User ids of 0 or below are sent but produce no chip, so they count as no executor
            // filter.
            if (ExecutorUserId > 0)
            {
                list.Add(ErpSearchPanel.DD_ConditionItem.Create(3, "ExecutorUserId", "执行人:" + cbox_ExecutorUserId.Text));
            }          

            DateTime start = DateTime.Now;
            DateTime end = DateTime.Now;
            // A blanked picker has an empty trimmed Text, so parsing fails and the date falls back
            // to MinDateTime.
            if (!DateTime.TryParse(this.picker_ExecutorEndTime_B.Text.Trim(), out start))
            {
                start = Partner.Common.ConvertUtils.MinDateTime;
            }
            if (!DateTime.TryParse(this.picker_ExecutorEndTime_E.Text.Trim(), out end))
            {
                end = Partner.Common.ConvertUtils.MinDateTime;
            }
            _req.Args.Set("ExecutorEndTime_B", start);
            _req.Args.Set("ExecutorEndTime_E", end);
            // A chip appears when either bound is set. An unset bound is still printed, using
            // MinDateTime's short date.
            if (start > Partner.Common.ConvertUtils.MinDateTime || end > Partner.Common.ConvertUtils.MinDateTime)
            {
                list.Add(ErpSearchPanel.DD_ConditionItem.Create(4, "ExecutorEndTime", "截至时间:" + start.ToShortDateString() + "-" + end.ToShortDateString()));
            }
            // The default is descending by creation time, applied only when no order is set yet or
            // it was cleared.
            if (string.IsNullOrEmpty(_req.OrderBy))
            {
                _req.OrderBy = "AddTime_d";
                _req.OrderByText = "创建时间↓";
            }

            // The sort chip uses id 99 and is always added, so it is the one chip present on every
            // load.
            list.Add(ErpSearchPanel.DD_ConditionItem.Create(99, "OrderBy", _req.OrderByText));
           
            panel_left_Search.DD_BindData(list);
        }       

        #endregion

        #region 加载数据 

        private void LoadData()
        {
            // GetSearchArgs must run first, because the service call sends _req exactly as it
            // leaves it.
            GetSearchArgs();
            ErpPageListResp resp = null;
            // The first delegate fetches the page into resp. The second reads that captured resp
            // to update the pager and the grid.
            CompanyClientGlobal.Root.AsynCall(dataGridView, panel_main,
                () =>
                {
                    resp = ErpService.Task_GetList(CompanyClientGlobal.Root.JoinCompanyInfo, _req);
                },
                () =>
                {
                    pager.SetPager(resp.PageCount, resp.DataCount);
                    DataGridViewBindData(resp.GetDataList<TaskInfo>());
                }
            );
        }

        /// <summary>
        /// Binding replaces all rows and gives the grid a fresh Tag.
        /// </summary>
        private void DataGridViewBindData(List<TaskInfo> list)
        {
            dataGridView.Rows.Clear();
            dataGridView.Tag = new DataGridViewTag();
            foreach (TaskInfo info in list)
            {
                AddDataGridViewRow(info);
            }
        }

        private void AddDataGridViewRow(TaskInfo item)
        {
            DataGridViewRow row = dataGridView.Rows[dataGridView.Rows.Add()];
            // The task column shows SysNO for display, while the service and edit calls use TaskId
            // from the row's Tag.
            row.Cells[Col_TaskId.Name].Value = item.SysNO;
            row.Cells[Col_FollowUp.Name].Value = "跟进";

            // State colors: Wait orange, Start green, End blue, Cancel red. Any other state keeps
            // the default color.
            if (item.TaskState == TaskStateEnum.Wait) { 
                row.Cells[Col_TaskState.Name].Style.ForeColor= Color.Orange;
            }else if (item.TaskState == TaskStateEnum.Start) { 
                row.Cells[Col_TaskState.Name].Style.ForeColor= Color.Green;
            }else if (item.TaskState == TaskStateEnum.End){ 
                row.Cells[Col_TaskState.Name].Style.ForeColor= Color.Blue;
            }else if (item.TaskState == TaskStateEnum.Cancel){ 
                row.Cells[Col_TaskState.Name].Style.ForeColor= Color.Red;
            }

            row.Cells[Col_TaskState.Name].Value = Partner.Common.EnumText.Get<TaskStateEnum>(item.TaskState);
            row.Cells[Col_BusinessType.Name].Value = Partner.Common.EnumText.Get<TaskBusinessTypeEnum>(item.BusinessType);

            string bushName = string.Empty;
            // BusinessInfo must be non-null here. With a comma, the shown text is whatever
            // TrySubString1 yields; otherwise the whole string is shown.
            if (item.BusinessInfo.Contains(","))
            {
                item.BusinessInfo.TrySubString1(",", "", out bushName);
            }
            else
            {
                bushName = item.BusinessInfo;
            }

            // These two columns auto-size to all cells, so their width follows the text.
            row.Cells[Col_BusinessId.Name].Value = bushName + "  ";
            row.Cells[Col_TaskRemarks.Name].Value = item.TaskRemarks + "  ";
            row.Cells[Col_AssignUserId.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(item.AssignUserId);
            row.Cells[Col_ExecutorUserId.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(item.ExecutorUserId);
            row.Cells[Col_AddTime.Name].Value = Partner.Common.ConvertUtils.ToDateTimeToYYYYMMDDString(item.AddTime);
            row.Cells[Col_ExecutorStartTime.Name].Value = Partner.Common.ConvertUtils.ToDateTimeToYYYYMMDDString(item.ExecutorStartTime);
            row.Cells[Col_ExecutorEndTime.Name].Value = Partner.Common.ConvertUtils.ToDateTimeToYYYYMMDDString(item.ExecutorEndTime);
            // A completion time at or below MinDateTime means the task is not finished and shows
            // as "-".
            row.Cells[Col_CompleteTime.Name].Value = item.CompleteTime <= Partner.Common.ConvertUtils.MinDateTime ? "-" : Partner.Common.ConvertUtils.ToDateTimeToYYYYMMDDString(item.CompleteTime);

            // The deadline is compared with the server time including the time of day. A task due
            // earlier today is therefore overdue but shows "0天", because DateDiffDays counts whole
            // calendar days.
            if (item.ExecutorEndTime < HouseGlobal.SrvDateTime)
            {
                row.Cells[Column1.Name].Style.ForeColor = Color.Red;
                row.Cells[Column1.Name].Value = string.Format("{0}天",DateDiffDays(item.ExecutorEndTime, HouseGlobal.SrvDateTime)).ToString();
            }
            else
            { 
                row.Cells[Column1.Name].Style.ForeColor = Color.Green;
                row.Cells[Column1.Name].Value = "未逾期";
            }
               
            // The row keeps its TaskInfo so the click, double-click and delete handlers can
            // recover the task.
            row.Tag = item;
        }

        private void ClearOrderColumns()
        {           
            dataGridView.Columns[Col_AddTime.Name].HeaderCell.SortGlyphDirection = SortOrder.None;
            dataGridView.Columns[Col_ExecutorStartTime.Name].HeaderCell.SortGlyphDirection = SortOrder.None;
            dataGridView.Columns[Col_ExecutorEndTime.Name].HeaderCell.SortGlyphDirection = SortOrder.None;
        }       
        public static int DateDiffDays(DateTime dateStart, DateTime dateEnd)
        {
            // Each value is converted to its short date string and parsed back, which drops the
            // time of day. For example, a deadline of the 3rd at 18:00 and a server time of the
            // 5th at 09:00 give 5th − 3rd = 2 days.
            DateTime start = System.Convert.ToDateTime(dateStart.ToShortDateString());
            DateTime end = System.Convert.ToDateTime(dateEnd.ToShortDateString());
            TimeSpan sub = end.Subtract(start);
            return sub.Days;
        }
        #endregion
        /// <summary>
        /// 显示业务表单
        /// </summary>
        /// <param name="info"></param>
        private void ShowBusinessInfoForm(TaskInfo info)
        {
            // Only house and customer follow-up types open a form; any other business type does
            // nothing. The list reloads only when the opened form reports UpdateFollowUp.
            if (info.BusinessType == TaskBusinessTypeEnum.HouseFollowUp)
            {
                Body_HouseInfoForm.ShowFollowUp(CompanyClientGlobal.Root, info.BusinessId, (result, resultHouseData) =>
                {
                    switch (result)
                    {
                        case UpdateResultEnum.UpdateFollowUp:
                            LoadData();
                            break;
                    }
                });
            }
            else if (info.BusinessType == TaskBusinessTypeEnum.CustomerFollowUp)
            {
                InfoMainForm.ShowUpdate(info.BusinessId,
                (result, customerInfo) =>
                {
                    if (result == UpdateResultEnum.UpdateFollowUp)
                    {
                        LoadData();
                    }
                });
            }
        }
        /// <summary>
        /// 单击任务编号,显示任务信息表单,可修改.
        /// </summary>
        /// <param name="taskId">0:添加数据,>0:修改taskID数据</param>
        private void ShowTaskInfo(int taskId)
        {
            // The list reloads only when the task form returns true.
            if (TaskInfoForm.Show(taskId))
            {
                LoadData();
            }
        }

        #region 跟进记录

        private void LoadFollowUp(TaskInfo taskInfo)
        {
            //单击时用传入的实体,保持和grid一致性
            label_addFollowUp_TaskId.Text = string.Format("任务编号:{0}", taskInfo.SysNO);
            // The label's Tag holds the task whose follow-ups are shown. but_addFollowUp_Click
            // reads it to know which task to write to.
            label_addFollowUp_TaskId.Tag = taskInfo;

            List<TaskFollowUp> list = new List<TaskFollowUp>();            
            CompanyClientGlobal.Root.AsynCall(dataGridView, panel_main,
                () =>
                {
                    // The follow-ups are fetched by TaskId, while the label shows SysNO.
                    list = ErpService.Task_GetFollowUpList(CompanyClientGlobal.Root.JoinCompanyInfo, taskInfo.TaskId);          
                },
                () =>
                {
                  DataGridViewBindFollowUp(list);
                }
            );
        }

        private void DataGridViewBindFollowUp(List<TaskFollowUp> list)
        {
            // Rows are replaced, not appended, so the grid shows only the last loaded task's
            // follow-ups.
            dgv_followUp.Rows.Clear();
            dgv_followUp.Tag = new DataGridViewTag();
            foreach (TaskFollowUp info in list)
            {
                AddDataGridViewRowFollowUp(info);
            }
        }

        private void AddDataGridViewRowFollowUp(TaskFollowUp item)
        {
            DataGridViewRow row = dgv_followUp.Rows[dgv_followUp.Rows.Add()];
            row.Cells[Col_FollowUp_Time.Name].Value = item.Time;
            row.Cells[Col_FollowUp_Agent.Name].Value = CompanyClientGlobal.Root.GetCompanyUserDiaplayName(item.AgentUserId);
            row.Cells[Col_FollowUp_Content.Name].Value = item.Content;

            // Each row keeps its TaskFollowUp in the row's Tag.
            row.Tag = item;
        }
       

        #endregion
        #region EventHandle

        private void TaskListForm_Load(object sender, EventArgs e)
        {
            // The first load runs only when the form loads, after Init has set the default
            // filters.
            LoadData();
        }
        private void ClearPicker(object sender, EventArgs e)//清空时间查询条件
        {

            this.picker_ExecutorEndTime_B.Format = DateTimePickerFormat.Custom;
            // A single-space custom format makes the pickers show blank text, which GetSearchArgs
            // reads as "no date".
            this.picker_ExecutorEndTime_B.CustomFormat = " ";
            this.picker_ExecutorEndTime_E.Format = DateTimePickerFormat.Custom;
            this.picker_ExecutorEndTime_E.CustomFormat = " ";   
        }
        private void pager_PageIndexChanged(object sender, EventArgs e)
        {
            // The pager has already changed its PageIndex, which GetSearchArgs copies into _req.
            LoadData();
        }

        private void but_add_Click(object sender, EventArgs e)
        {
            // Id 0 opens the task form in create mode.
            ShowTaskInfo(0);
        }
       

        private void but_addFollowUp_Click(object sender, EventArgs e)
        {
            TaskInfo taskInfo = label_addFollowUp_TaskId.Tag as TaskInfo;
            // Does nothing until a task's follow-ups have been loaded, because only LoadFollowUp
            // sets the label's Tag.
            if (taskInfo == null) return;
            using (AddFollowUpForm frm = new AddFollowUpForm(taskInfo.TaskId))
            {
                frm.ShowDialog();
                // Only the follow-up grid is refreshed after a save; the task list is not
                // reloaded.
                if (frm.IsUpdate)
                {
                    LoadFollowUp(taskInfo);
                }
            }          
        }

        #endregion

        private void but_all_Click(object sender, EventArgs e)
        {
            // This selects grid rows, which are what but_delete_Click reads; it does not set the
            // checkbox column.
            dataGridView.SelectAll();
        }

        private void but_delete_Click(object sender, EventArgs e)
        {
            // The selected rows' TaskInfo tags supply the TaskIds sent to the delete call and the
            // SysNOs listed in the confirmation form.
            List<TaskInfo> list = dataGridView.GetSelectedRowsTag<TaskInfo>();
            List<int> listI = new List<int>();
            List<string> strInfo = new List<string>();
            foreach (TaskInfo item in list)
            {
                listI.Add(item.TaskId);
                strInfo.Add(item.SysNO);
            }
            // The first delegate runs the delete. The second reloads the list so the deleted rows
            // disappear.
            BatchOperBaseForm.Show(BatchOperBaseForm.OperModelEnum.Delete, strInfo, () =>
            {
               return ErpService.Task_Delete(CompanyClientGlobal.Root.JoinCompanyInfo, listI);
            }, () =>
            {
                LoadData();
            });
           

        }
    }
}
