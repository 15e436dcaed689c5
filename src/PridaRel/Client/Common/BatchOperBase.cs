/*
 * A modal dialog for batch operations. It lists the chosen items in a one-column grid and asks for
 * confirmation when required. On submit it runs the caller's DoHandler. If the result is OK it
 * sets IsUpdate and closes; otherwise it shows the error text. The static Show methods configure
 * the form in a fixed order: text, list, flags, handler, then LoadData. After the dialog closes,
 * they call doOverHandler only when IsUpdate is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Partner.Common;
using PridaRel.Common.WinForm;
using Evsaria.House.Erp.Common;
using PridaRel.Common.WinForm.Controls;
using PridaRel.Client.Common;

namespace PridaRel.Client.Common
{
    /// <summary>
    /// The batch action supplied by the caller; its ErpCodeEnum result decides whether the dialog
    /// closes as a success.
    /// </summary>
    public delegate ErpCodeEnum BatchOperDoDelegate();

    public class BatchOperBaseForm : DialogBaseForm
    {
        //..............................................
        //声明数据
        public enum OperModelEnum
        {
            /// <summary>
            /// 关心
            /// </summary>
            Attention,
            /// <summary>
            /// 移交
            /// </summary>
            Migrate,
            /// <summary>
            /// 删除
            /// </summary>
            [Description("删除")]
            Delete,
            /// <summary>
            /// 等级
            /// </summary>
            Level,
            /// <summary>
            /// 修改房源状态
            /// </summary>
            UpdateHouseStatus,
            /// <summary>
            /// 修改公私盘状态
            /// </summary>
            UpdatePubPrivStatus,
            /// <summary>
            /// 修改微店状态
            /// </summary>
            UpdateWeidianStatus
        }
        /// <summary>
        /// Set by Show from the operation enum; it appears in the title and in the re-confirmation
        /// question.
        /// </summary>
        public string OperText = "";
        public string Col0Text = "选择的数据";
        /// <summary>
        /// When true, submit asks a Yes/No question first, and any answer other than Yes cancels
        /// without calling DoHandler.
        /// </summary>
        public bool ReConfirm = false;
        /// <summary>
        /// Must be assigned before LoadData, which iterates it directly.
        /// </summary>
        public List<string> List = null;

        //..............................................
        //声明对象
        public BatchOperDoDelegate DoHandler;

        private System.ComponentModel.IContainer components = null;
        private ErpDataGridView dgv;
        private DataGridViewTextBoxColumn Col_Info;

        //..............................................
        //声明函数
        protected BatchOperBaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds one grid row per string in List, in list order; calling it twice duplicates the
        /// rows.
        /// </summary>
        public void LoadData()
        {
            foreach (string info in List)
            {
                AddDataGridViewRow(info);
            }
        }

        private void AddDataGridViewRow(string info)
        {
            // Rows.Add() returns the new row's index, which is used to fetch that row for filling.
            DataGridViewRow row = dgv.Rows[dgv.Rows.Add()];
            row.Cells[this.Col_Info.Name].Value = info;
            // The same string is kept in Tag as well as shown in the cell.
            row.Tag = info;
        }

        /// <summary>
        /// Handles the Click event of the button_submit control.
        /// </summary>
        private void button_submit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty list stops here with a message, so DoHandler never runs for zero items.
                if (List.Count < 1)
                {
                    ShowMessage("选择的数据为空", button_submit);
                    return;
                }

                if (ReConfirm)
                {
                    if (MessageBox.Show(
                        "确定要 " + OperText + " 这些数据吗?", "请确认", 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // Starts as ServerError, so the completion delegate reports failure unless
                // DoHandler assigns OK.
                ErpCodeEnum code = ErpCodeEnum.ServerError;
                // The first delegate stores DoHandler's result in the captured code; the second
                // delegate reads it to decide between closing and showing the error.
                this.AsynCall(sender, panel_body,
                    delegate()
                    {
                        code = this.DoHandler();
                    },
                    delegate()
                    {
                        if (code == ErpCodeEnum.OK)
                        {
                            // Setting IsUpdate is what makes Show call doOverHandler after
                            // ShowDialog returns.
                            this.IsUpdate = true;
                            this.Close();
                        }
                        else
                        {
                            this.ShowMessage("操作失败:" + EnumText.Get(code), sender);
                        }
                    }
                );
            }
            catch (Exception ex)
            {
                ShowMessage("操做失败:" + ex.Message, sender);
            }
        }

        public static void Show(OperModelEnum operModel, List<string> list,
            BatchOperDoDelegate doHandler, HouseClient.Action doOverHandler)
        {
            // Same as the full overload with reConfirm false, so no confirmation question is
            // asked.
            Show(operModel, list, false, doHandler, doOverHandler);
        }

        public static void Show(OperModelEnum operModel, List<string> list,
            bool reConfirm, BatchOperDoDelegate doHandler, HouseClient.Action doOverHandler)
        {
            // The using block disposes the form after the modal dialog returns and IsUpdate has
            // been read.
            using (BatchOperBaseForm f = new BatchOperBaseForm())
            {
                f.OperText = EnumText.Get(operModel);
                f.label_Title.Text = "批量操做 - " + f.OperText;
                f.List = list;
                f.ReConfirm = reConfirm;
                f.DoHandler = doHandler;
                f.LoadData();
                f.ShowDialog();

                // IsUpdate is checked after the dialog closes, so the caller's follow-up runs on
                // the calling side only after a successful batch.
                if (f.IsUpdate)
                {
                    doOverHandler();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.dgv = new ErpDataGridView();
            this.Col_Info = new DataGridViewTextBoxColumn();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new Point(334, 4);
            this.button_submit.Click += new EventHandler(this.button_submit_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new Point(1, 458);
            this.panel_bottom.Size = new Size(387, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.dgv);
            this.panel_body.Size = new Size(377, 420);
            // 
            // panel_main
            // 
            this.panel_main.Size = new Size(389, 489);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new Size(389, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new Size(57, 12);
            this.label_Title.Text = "批量操做";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.button_close.Location = new Point(360, 2);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = Color.White;
            this.dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgv.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgv.ColumnHeadersHeight = 22;
            this.dgv.Columns.AddRange(new DataGridViewColumn[] {
                this.Col_Info});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = Color.FromArgb(229, 243, 255);
            defaultCellStyle.SelectionForeColor = Color.Black;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgv.DefaultCellStyle = defaultCellStyle;
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.EnableHeadersVisualStyles = false;
            this.dgv.Location = new Point(0, 0);
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.RowTemplate.Height = 30;
            this.dgv.Size = new Size(377, 420);
            this.dgv.TabIndex = 0;
            // 
            // Col_Info
            // 
            this.Col_Info.HeaderText = "选择的数据";
            this.Col_Info.Name = "Col_Info";
            this.Col_Info.ReadOnly = true;
            // 
            // BatchOperBaseForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(389, 489);
            this.Name = "BatchOperBaseForm";
            this.Text = "BatchOperBaseForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
