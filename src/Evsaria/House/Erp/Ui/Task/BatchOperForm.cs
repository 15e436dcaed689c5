/*
 * Lists the tasks handed in and, in delete mode, deletes all of them with one server call. The
 * constructor stores the mode and list, sets the height, styles the grid and delete panel, shows
 * that panel only for Delete, then adds one grid row per task. The delete click reads the ids from
 * List and runs Task_Delete through AsynCall. A completion callback then either closes the form
 * with IsUpdate set or shows the error text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.Common.Entity;
using Partner.Common;
using HouseClient;
using Evsaria.House.Erp.Common.Entity.Task;

namespace Evsaria.House.Erp.Ui.Task
{
    public partial class BatchOperForm : DialogBaseForm
    {
        public Panel MainPanel
        {
            get
            {
                return panel_body;
            }
        }

        /// <summary>
        /// Rebuilt from List on every read, so each access returns a new list. It holds TaskId
        /// values, while the grid shows SysNO.
        /// </summary>
        public List<int> TaskIdList
        {
            get
            {                
                List<int> list = new List<int>();
                foreach (TaskInfo info in List)
                {
                    list.Add(info.TaskId);
                }
                return list;
            }
        }

        OperModelEnum OperModel = OperModelEnum.Migrate;

        /// <summary>
        /// 批量操作任务 获取要操作的任务列表
        /// </summary>
        public List<Common.Entity.Task.TaskInfo> List = null;

        public BatchOperForm(OperModelEnum operModel, List<Common.Entity.Task.TaskInfo> list)
        {
            InitializeComponent();
            OperModel = operModel;
            List = list;
           // Runs after InitializeComponent, so this height replaces the designer size of 383.
           InitPotForm();
            Init();
            LoadData();
        }

        private void Init()
        {
            ErpWinFormStyle.ErpDataGridView.InitDataGridView(dataGridView);
            ErpWinFormStyle.SetPanelStyle11(panel_Delete);
            ShowPanel();
        }

        private void InitPotForm()
        {
            this.Height = 450;
        }

        private void ShowPanel()
        {
            panel_Delete.Visible = false;

            // Only Delete changes anything here. Other modes keep the default title and leave the
            // delete panel hidden.
            switch (OperModel)
            {
                case OperModelEnum.Delete:
                    label_Title.Text = "删除任务";
                    panel_Delete.Visible = true;
                    break;
            }
        }

        public void LoadData()
        {
            // List must not be null, since foreach over null throws and this runs from the
            // constructor.
            foreach (TaskInfo info in List)
            {
                AddDataGridViewRow(info);
            }
        }

        private void AddDataGridViewRow(TaskInfo info)
        {
            // Rows.Add() returns the index of the new empty row, which is used to fetch that row.
            DataGridViewRow dgvRow = dataGridView.Rows[dataGridView.Rows.Add()];
            dgvRow.Cells[Col_HouseId.Name].Value =info.SysNO;
            dgvRow.Cells[Col_HouseId.Name].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvRow.Tag = info;
        }

        /// <summary>
        /// 删除
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            try
            {
                if (TaskIdList.Count < 1)
                {
                    ShowMessage("选择的客源列表为空", button_Delete);
                    return;
                }
                // Stays ServerError unless the service call assigns a result, so the failure
                // branch reports it.
                ErpCodeEnum result = ErpCodeEnum.ServerError;
                // The first delegate makes the service call. The second reads the result captured
                // by the closure and decides whether to close.
                CompanyClientGlobal.Root.AsynCall(sender, panel_body, delegate
                {
                    result = ErpService.Task_Delete(CompanyClientGlobal.Root.JoinCompanyInfo, TaskIdList);
                }, delegate()
                {
                    if (result == ErpCodeEnum.OK)
                    {
                        this.IsUpdate = true;
                        this.Close();
                    }
                    else
                    {
                        ShowMessage("操作失败:" + EnumText.Get(result), sender);
                    }
                });
            }
            catch (Exception ex)
            {
                ShowMessage("操做失败:" + ex.Message, sender);
            }
        }       

        public enum OperModelEnum
        {
            Migrate = 0,
            Delete = 1,
            UpdatePubPrivStatus = 2,
            Attention = 3,
            HouseStatus = 4
        }

    }
}
