using System;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 一列文字的管理窗口（学校、描述模板共用）：左边列表，右边编辑框，增加、修改、删除、确定。
    /// </summary>
    public class ListEditForm : BaseForm
    {
        protected ListBox lbItems;
        protected TextBox txtItem;
        protected Button btnAdd;
        protected Button btnUpdate;
        protected Button btnDelete;
        protected Button btnOk;
        protected Label lbNote;

        public ListEditForm()
        {
            this.lbItems = new ListBox();
            this.txtItem = new TextBox();
            this.btnAdd = new Button();
            this.btnUpdate = new Button();
            this.btnDelete = new Button();
            this.btnOk = new Button();
            this.lbNote = new Label();
            this.lbItems.Location = new Point(10, 10);
            this.lbItems.Size = new Size(220, 280);
            this.lbItems.SelectedIndexChanged += new EventHandler(lbItems_SelectedIndexChanged);
            this.txtItem.Location = new Point(240, 10);
            this.txtItem.Size = new Size(280, 180);
            this.txtItem.Multiline = true;
            this.lbNote.Location = new Point(240, 195);
            this.lbNote.Size = new Size(280, 40);
            this.btnAdd.Location = new Point(240, 240);
            this.btnAdd.Text = "增加";
            this.btnAdd.Click += new EventHandler(btnAdd_Click);
            this.btnUpdate.Location = new Point(330, 240);
            this.btnUpdate.Text = "修改";
            this.btnUpdate.Click += new EventHandler(btnUpdate_Click);
            this.btnDelete.Location = new Point(420, 240);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(btnDelete_Click);
            this.btnOk.Location = new Point(420, 270);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(btnOk_Click);
            this.ClientSize = new Size(530, 300);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { lbItems, txtItem, lbNote, btnAdd, btnUpdate, btnDelete, btnOk });
        }

        private void lbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbItems.SelectedIndex > -1)
            {
                txtItem.Text = lbItems.SelectedItem.ToString();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string text = txtItem.Text.Trim();
            if (text.Length == 0)
            {
                ShowError("请输入内容", txtItem);
                return;
            }
            lbItems.Items.Add(text);
            SaveList();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (lbItems.SelectedIndex < 0)
            {
                ShowError("请选择要修改的项", lbItems);
                return;
            }
            lbItems.Items[lbItems.SelectedIndex] = txtItem.Text.Trim();
            SaveList();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (lbItems.SelectedIndex < 0)
            {
                ShowError("请选择要删除的项", lbItems);
                return;
            }
            lbItems.Items.RemoveAt(lbItems.SelectedIndex);
            SaveList();
        }

        protected virtual void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 列表改动后保存。
        /// </summary>
        protected virtual void SaveList()
        {
        }
    }
}
