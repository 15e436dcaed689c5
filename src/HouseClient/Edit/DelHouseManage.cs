using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 回收站：列出删除的房源，可还原、彻底删除或清空回收站。还原或删除后调用打开者给的刷新方法。
    /// </summary>
    public class DelHouseManage : BaseForm
    {
        private ListView lvHouse;
        private Button btnRestore;
        private Button btnRemove;
        private Button btnClear;
        private EventHandler _refresh;
        private Form _owner;

        public DelHouseManage()
        {
            this.Text = "回收站";
            lvHouse = new ListView();
            lvHouse.Name = "lvHouse";
            lvHouse.View = View.Details;
            lvHouse.FullRowSelect = true;
            lvHouse.CheckBoxes = true;
            lvHouse.Columns.Add("编号", 80);
            lvHouse.Columns.Add("类型", 50);
            lvHouse.Columns.Add("标题", 300);
            lvHouse.Columns.Add("小区", 120);
            lvHouse.Columns.Add("价格", 70);
            lvHouse.Location = new Point(10, 10);
            lvHouse.Size = new Size(640, 360);
            btnRestore = NewButton("还原", 10, btnRestore_Click);
            btnRestore.Name = "btnRestore";
            btnRemove = NewButton("彻底删除", 100, btnRemove_Click);
            btnClear = NewButton("清空回收站", 190, btnClear_Click);
            this.ClientSize = new Size(660, 410);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { lvHouse, btnRestore, btnRemove, btnClear });
        }

        private Button NewButton(string text, int left, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Width = 80;
            b.Location = new Point(left, 378);
            b.Click += click;
            return b;
        }

        /// <summary>
        /// owner 为打开者，refresh 为还原或删除后刷新房源列表的方法（可为 null）。
        /// </summary>
        public void Initial(Form owner, EventHandler refresh)
        {
            _owner = owner;
            _refresh = refresh;
            BindList();
        }

        private void BindList()
        {
            lvHouse.Items.Clear();
            foreach (HouseData data in HouseDbHelper.GetDeleteList())
            {
                ListViewItem item = new ListViewItem(data.UserDefineCode);
                item.SubItems.Add(data.DataType == HouseDataType.Rent ? "出租" : "出售");
                item.SubItems.Add(data.Title);
                item.SubItems.Add(data.AreaName);
                item.SubItems.Add(data.Price.ToString());
                item.Tag = data;
                lvHouse.Items.Add(item);
            }
        }

        private List<HouseData> Checked
        {
            get
            {
                List<HouseData> list = new List<HouseData>();
                foreach (ListViewItem item in lvHouse.Items)
                {
                    if (item.Checked || item.Selected)
                    {
                        list.Add(item.Tag as HouseData);
                    }
                }
                return list;
            }
        }

        private void Done()
        {
            BindList();
            if (_refresh != null)
            {
                _refresh(this, EventArgs.Empty);
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            List<HouseData> list = Checked;
            if (list.Count == 0)
            {
                ShowError("请选择要还原的房源", btnRestore);
                return;
            }
            foreach (HouseData data in list)
            {
                HouseDbHelper.Restore(data.DbId);
            }
            Done();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<HouseData> list = Checked;
            if (list.Count == 0)
            {
                ShowError("请选择要删除的房源", btnRemove);
                return;
            }
            if (ShowConfirm("彻底删除后不能恢复，确认删除？") == DialogResult.Yes)
            {
                foreach (HouseData data in list)
                {
                    HouseDbHelper.Remove(data.DbId);
                }
                Done();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (lvHouse.Items.Count > 0 && ShowConfirm("清空回收站后不能恢复，确认清空？") == DialogResult.Yes)
            {
                foreach (HouseData data in HouseDbHelper.GetDeleteList())
                {
                    HouseDbHelper.Remove(data.DbId);
                }
                Done();
            }
        }
    }
}
