using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl.SelectMultiple
{
    /// <summary>
    /// 多选容器:依次显示已选的项(可点"×"移除),最后是一个"选择"链接,点击时调用SelectClickedHandler
    /// </summary>
    public class ErpSelectMultipleContainer : UserControl
    {
        /// <summary>
        /// 显示方式
        /// </summary>
        public enum ShowModelEnum
        {
            /// <summary>
            /// 展开显示全部已选项
            /// </summary>
            Open
        }

        public LinkLabel linklab_sel;
        /// <summary>
        /// 点击"选择"链接时调用
        /// </summary>
        public Action SelectClickedHandler;
        public int DD_LayoutInterval = 5;
        public ShowModelEnum DD_ShowModel = ShowModelEnum.Open;

        private List<ErpSelectedItem> _selectedList = new List<ErpSelectedItem>();
        private bool _showClose = true;

        public ErpSelectMultipleContainer()
        {
            this.linklab_sel = new LinkLabel();
            this.linklab_sel.AutoSize = true;
            this.linklab_sel.Text = "选择";
            this.linklab_sel.LinkClicked += delegate(object sender, LinkLabelLinkClickedEventArgs e)
            {
                if (SelectClickedHandler != null)
                {
                    SelectClickedHandler();
                }
            };
            this.Controls.Add(this.linklab_sel);
            this.BindLayout();
        }

        /// <summary>
        /// 当前已选的项
        /// </summary>
        public List<ErpSelectedItem> DD_SelectedList
        {
            get { return _selectedList; }
        }

        public string DD_Linklabel_Text
        {
            get { return this.linklab_sel.Text; }
            set { this.linklab_sel.Text = value; }
        }

        /// <summary>
        /// 是否显示各项的移除按钮
        /// </summary>
        public bool DD_ShowClose
        {
            get { return _showClose; }
            set { _showClose = value; BindLayout(); }
        }

        public void BindData(List<ErpSelectedItem> list)
        {
            _selectedList = list == null ? new List<ErpSelectedItem>() : new List<ErpSelectedItem>(list);
            for (int i = 0; i < _selectedList.Count; i++)
            {
                _selectedList[i].Index = i;
            }
            BindLayout();
        }

        private void BindLayout()
        {
            this.SuspendLayout();
            foreach (Control c in new List<Control>(GetItemControls()))
            {
                this.Controls.Remove(c);
                c.Dispose();
            }
            int x = 0, y = 0, lineHeight = this.linklab_sel.PreferredHeight;
            int width = this.Width > 0 ? this.Width : 300;
            foreach (ErpSelectedItem item in _selectedList)
            {
                ErpSelectedItem cur = item;
                Label label = new Label();
                label.Tag = "item";
                label.AutoSize = true;
                label.BackColor = Color.FromArgb(0xE0, 0xE7, 0xF4);
                label.Text = cur.Text + (_showClose ? " ×" : "");
                if (_showClose)
                {
                    label.Cursor = Cursors.Hand;
                    label.Click += delegate(object sender, EventArgs e)
                    {
                        _selectedList.Remove(cur);
                        BindLayout();
                    };
                }
                this.Controls.Add(label);
                Size size = label.PreferredSize;
                if (x > 0 && x + size.Width > width)
                {
                    x = 0;
                    y += lineHeight + DD_LayoutInterval;
                }
                label.Location = new Point(x, y + 3);
                x += size.Width + DD_LayoutInterval;
                lineHeight = Math.Max(lineHeight, size.Height);
            }
            Size linkSize = this.linklab_sel.PreferredSize;
            if (x > 0 && x + linkSize.Width > width)
            {
                x = 0;
                y += lineHeight + DD_LayoutInterval;
            }
            this.linklab_sel.Location = new Point(x, y + 3);
            int height = y + lineHeight + 6;
            if (this.Height < height)
            {
                this.Height = height;
            }
            this.ResumeLayout();
        }

        private List<Control> GetItemControls()
        {
            List<Control> list = new List<Control>();
            foreach (Control c in this.Controls)
            {
                if ("item".Equals(c.Tag))
                {
                    list.Add(c);
                }
            }
            return list;
        }
    }
}
