/*
 * Lets the user choose which house-list columns are visible and in what order, then stores that
 * choice as the user's column configuration. The constructor fills a checked list from
 * Root.CompanyUserConfig.ColumnDic, with display names from Root.SystemConfig.SystemColumnList.
 * The up and down buttons reorder items and carry their check state along. Saving builds a
 * key-to-visible dictionary in list order and sends it to ErpService.UserConfig_Update through
 * AsynCall. On success it writes the dictionary back to Root and closes with IsUpdate set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evsaria.House.Erp.Common;

namespace Evsaria.House.Erp.Ui.HouseManager
{
    public class Body_HouseList_SetColumnForm : DialogBaseForm
    {
        private System.Windows.Forms.CheckedListBox checkedListBox_Column;
        private Evsaria.House.Erp.ErpControl.ErpButton1 button_Up;
        private Evsaria.House.Erp.ErpControl.ErpButton1 button_Down;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// LoadData reads this, so the constructor assigns it before calling LoadData.
        /// </summary>
        public CompanyPageForm Root = null;
        public Body_HouseList_SetColumnForm(CompanyPageForm root)
        {
            InitializeComponent();
            Root = root;
            LoadData();
        }

        private void LoadData()
        {
            this.checkedListBox_Column.DisplayMember = "Text";
            this.checkedListBox_Column.ValueMember = "Value";
            checkedListBox_Column.Items.Clear();
            foreach (KeyValuePair<string, bool> item in Root.CompanyUserConfig.ColumnDic)
            {
                // Keys present in the user config but absent from the system column list are
                // skipped, so they also drop out of the dictionary built on save.
                if (Root.SystemConfig.SystemColumnList.ContainsKey(item.Key))
                {
                    string name = Root.SystemConfig.SystemColumnList[item.Key];
                    // The column key becomes Value and the display name becomes Text, matching the
                    // DisplayMember and ValueMember set above.
                    this.checkedListBox_Column.Items.Add(new ListItem(item.Key, name,item.Value));
                    int i = this.checkedListBox_Column.Items.Count - 1;
                    this.checkedListBox_Column.SetItemChecked(i, item.Value);
                }
            }
        }
        /// <summary>
        /// Selected holds an item's check state so it can be reapplied after the item is removed
        /// and reinserted, since CheckedListBox inserts items unchecked.
        /// </summary>
        public class ListItem
        {
            private string _Text;
            private object _Value;
            public bool Selected;
            public string Text
            {
                get { return _Text; }
                set { _Text = value; }
            }
            public object Value
            {
                get { return _Value; }
                set { _Value = value; }
            }
            public ListItem(object value, string text, bool selected)
            {
                Text = text;
                Value = value;
                Selected = selected;
            }
        }
        private void button_Down_Click(object sender, EventArgs e)
        {
            int index = this.checkedListBox_Column.SelectedIndex;
            // Returns when nothing is selected (-1) or the last item is selected. With 5 items,
            // index 4 stops here while index 2 moves to 3.
            if (index < 0 || index >= checkedListBox_Column.Items.Count - 1)
            {
                //已是最后一项了
                return;
            }
            int up = index + 1;
            ListItem temp = (ListItem)this.checkedListBox_Column.SelectedItem;
            // The check state is captured before Remove and reapplied after Insert.
            temp.Selected = this.checkedListBox_Column.GetItemChecked(index);
            this.checkedListBox_Column.Items.Remove(temp);
            this.checkedListBox_Column.Items.Insert(up, temp);
            this.checkedListBox_Column.SetItemChecked(up, temp.Selected);
            // Keeps the moved item selected so repeated clicks keep moving it.
            this.checkedListBox_Column.SelectedIndex = up;
        }

        private void button_Up_Click(object sender, EventArgs e)
        {

            int index = this.checkedListBox_Column.SelectedIndex;
            // Covers both no selection (-1) and the first item.
            if (index <= 0)
            {
                //已是第一项了
                return;
            }
            int up = index - 1;
            ListItem temp = (ListItem)this.checkedListBox_Column.SelectedItem;
            temp.Selected = this.checkedListBox_Column.GetItemChecked(index);
            this.checkedListBox_Column.Items.Remove(temp);
            this.checkedListBox_Column.Items.Insert(up, temp);
            this.checkedListBox_Column.SetItemChecked(up, temp.Selected);
            this.checkedListBox_Column.SelectedIndex = up;
        }

        private void button_Save_Click(object sender, EventArgs e)
        {
            int selCount = 0;
            //遍历checkedListBox_Column中的所有项  
            var dic = new Dictionary<string, bool>();
            // Walks the list in displayed order, keyed by the column key in Value. Those keys came
            // from a dictionary, so Add sees no duplicates.
            for (int i = 0; i < checkedListBox_Column.Items.Count; i++)
            {

                bool check = checkedListBox_Column.GetItemChecked(i);
                ListItem item = (ListItem)checkedListBox_Column.Items[i];
                dic.Add(item.Value.ToString(), check);
                if (check)
                {
                    selCount++;
                }
            }
            // Saving with every column unchecked is silently ignored, so at least one column must
            // stay visible.
            if (selCount == 0)
            {
                return;
            }
            try
            {
                if (MessageBox.Show("确认保存？", "确认保存", MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                // Starts as ServerError, so the completion step treats the save as failed unless
                // the service call assigns a result.
                ErpCodeEnum result = ErpCodeEnum.ServerError;
                Root.AsynCall(sender, this, () =>
                {
                    CompanyUserConfig config = new CompanyUserConfig();
                    config.CompanyId = Root.JoinCompanyInfo.CompanyInfo.CompanyId;
                    config.UserId = HouseClient.HouseGlobal.CurrentUser.UserId;
                    config.ColumnDic = dic;
                    var TypeList = new List<CompanyUserConfigTypeEnum>();
                    // The type list names only ColumnList as the part of the config being updated.
                    TypeList.Add(CompanyUserConfigTypeEnum.ColumnList);
                    result = ErpService.UserConfig_Update(Root.JoinCompanyInfo, HouseClient.HouseGlobal.CurrentUser.UserId, config, TypeList);
                }, () =>
                {
                    if (result == ErpCodeEnum.OK)
                    {
                        // Root's in-memory columns are replaced only after an OK result, so a
                        // failed save leaves them unchanged.
                        Root.CompanyUserConfig.ColumnDic = dic;
                        IsUpdate = true;
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("保存失败");
                    }
                });
            }
            catch (Exception ex)
            {
                // Catches exceptions raised while this method runs, such as from the confirmation
                // or the AsynCall call.
                MessageBox.Show("保存失败:" + ex.Message);
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkedListBox_Column_ItemCheck(object sender, ItemCheckEventArgs e)
        {

        }

        /// <summary>
        /// Keeps the selected item's Selected flag in step with its checkbox whenever the selection
        /// changes.
        /// </summary>
        private void checkedListBox_Column_SelectedValueChanged(object sender, EventArgs e)
        {
            int index = this.checkedListBox_Column.SelectedIndex;
            if (index >= 0)
            {
                ListItem item = (ListItem)checkedListBox_Column.SelectedItem;
                item.Selected = checkedListBox_Column.GetItemChecked(index);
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

        /// <summary>
        /// The inherited submit button is wired to button_Save_Click, and the arrow buttons to the
        /// move handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListBox_Column = new System.Windows.Forms.CheckedListBox();
            this.button_Up = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.button_Down = new Evsaria.House.Erp.ErpControl.ErpButton1();
            this.panel_bottom.SuspendLayout();
            this.panel_body.SuspendLayout();
            this.panel_main.SuspendLayout();
            this.panel_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_submit
            // 
            this.button_submit.Location = new System.Drawing.Point(357, 3);
            this.button_submit.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.Location = new System.Drawing.Point(0, 476);
            this.panel_bottom.Size = new System.Drawing.Size(410, 30);
            // 
            // panel_body
            // 
            this.panel_body.Controls.Add(this.checkedListBox_Column);
            this.panel_body.Controls.Add(this.button_Up);
            this.panel_body.Controls.Add(this.button_Down);
            this.panel_body.Size = new System.Drawing.Size(398, 436);
            // 
            // panel_main
            // 
            this.panel_main.Size = new System.Drawing.Size(410, 506);
            // 
            // panel_Title
            // 
            this.panel_Title.Size = new System.Drawing.Size(410, 26);
            // 
            // label_Title
            // 
            this.label_Title.Size = new System.Drawing.Size(143, 12);
            this.label_Title.Text = "设置列 显示/隐藏/顺序";
            // 
            // button_close
            // 
            this.button_close.FlatAppearance.BorderSize = 0;
            this.button_close.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button_close.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button_close.Location = new System.Drawing.Point(385, 5);
            // 
            // checkedListBox_Column
            // 
            this.checkedListBox_Column.FormattingEnabled = true;
            this.checkedListBox_Column.Location = new System.Drawing.Point(28, 10);
            this.checkedListBox_Column.Margin = new System.Windows.Forms.Padding(2);
            this.checkedListBox_Column.Name = "checkedListBox_Column";
            this.checkedListBox_Column.Size = new System.Drawing.Size(264, 420);
            this.checkedListBox_Column.TabIndex = 0;
            this.checkedListBox_Column.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox_Column_ItemCheck);
            this.checkedListBox_Column.SelectedValueChanged += new System.EventHandler(this.checkedListBox_Column_SelectedValueChanged);
            // 
            // button_Up
            // 
            this.button_Up.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_Up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Up.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Up.ForeColor = System.Drawing.Color.White;
            this.button_Up.Location = new System.Drawing.Point(295, 10);
            this.button_Up.Margin = new System.Windows.Forms.Padding(2);
            this.button_Up.Name = "button_Up";
            this.button_Up.Size = new System.Drawing.Size(38, 32);
            this.button_Up.TabIndex = 1;
            this.button_Up.Text = "↑";
            this.button_Up.UseVisualStyleBackColor = true;
            this.button_Up.Click += new System.EventHandler(this.button_Up_Click);
            // 
            // button_Down
            // 
            this.button_Down.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.button_Down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Down.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_Down.ForeColor = System.Drawing.Color.White;
            this.button_Down.Location = new System.Drawing.Point(295, 44);
            this.button_Down.Margin = new System.Windows.Forms.Padding(2);
            this.button_Down.Name = "button_Down";
            this.button_Down.Size = new System.Drawing.Size(38, 29);
            this.button_Down.TabIndex = 2;
            this.button_Down.Text = "↓";
            this.button_Down.UseVisualStyleBackColor = true;
            this.button_Down.Click += new System.EventHandler(this.button_Down_Click);
            // 
            // Body_HouseList_SetColumnForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(410, 506);
            this.Location = new System.Drawing.Point(0, 1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Body_HouseList_SetColumnForm";
            this.Text = "Body_HouseList_SetColumnForm";
            this.panel_bottom.ResumeLayout(false);
            this.panel_body.ResumeLayout(false);
            this.panel_main.ResumeLayout(false);
            this.panel_Title.ResumeLayout(false);
            this.panel_Title.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
