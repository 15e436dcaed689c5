using System;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;
using Evsaria.House.Erp.ErpControl;

namespace Evsaria.House.Erp.Ui
{
    /// <summary>
    /// 门店页面里的列表页:上面一排按钮,中间列表,下面分页(有分页时)
    /// </summary>
    public class ErpPageForm : ErpBaseForm
    {
        public CompanyPageForm Root;
        public Panel MainPanel;
        protected FlowLayoutPanel ToolBar;
        protected ErpDataGridView Grid;
        protected HouseClient.Pager Pager;

        public ErpPageForm(CompanyPageForm root, bool paged)
        {
            this.Root = root;
            this.MainPanel = new Panel() { Dock = DockStyle.Fill, BackColor = MainBackColor };
            this.Grid = new ErpDataGridView() { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
            this.Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MainPanel.Controls.Add(this.Grid);
            if (paged)
            {
                this.Pager = new HouseClient.Pager() { Dock = DockStyle.Bottom };
                this.Pager.PageIndexChanged += delegate { LoadData(); };
                this.MainPanel.Controls.Add(this.Pager);
            }
            this.ToolBar = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            this.MainPanel.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainPanel);
        }

        /// <summary>
        /// 重新读取列表
        /// </summary>
        public virtual void LoadData()
        {
        }

        protected Button AddButton(string text, EventHandler click)
        {
            ErpButton1 button = new ErpButton1() { Text = text, AutoSize = true, Height = 24 };
            button.Click += click;
            this.ToolBar.Controls.Add(button);
            return button;
        }

        protected void AddColumn(string name, string header)
        {
            this.Grid.Columns.Add(name, header);
        }

        /// <summary>
        /// 加一行:各列依次的值,行的Tag
        /// </summary>
        protected DataGridViewRow AddRow(object tag, params object[] values)
        {
            DataGridViewRow row = this.Grid.Rows[this.Grid.Rows.Add(values)];
            row.Tag = tag;
            return row;
        }

        /// <summary>
        /// 当前选中行的Tag;没有选中时提示并返回null
        /// </summary>
        protected T Selected<T>(object sender) where T : class
        {
            T item = this.Grid.CurrentRow == null ? null : this.Grid.CurrentRow.Tag as T;
            if (item == null)
            {
                ShowMessage("请选择一行", sender);
            }
            return item;
        }
    }
}
