using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 预约刷新中一个小时的一行：Controls[0] 为小时，Controls[1..12] 为 12 个分钟勾选框（从右往左排，
    /// 所以 Controls[12] 在最左）。勾选前先问 RefreshControlCheckCountHandler 是否还能再选。
    /// </summary>
    public class HouseRefreshControl : UserControl
    {
        private List<int> _selectMinutes = new List<int>();
        private bool _checking;

        public RefreshControlCheckCount RefreshControlCheckCountHandler;

        private int _curHour;

        /// <summary>最近点的分钟框</summary>
        public Control CurClickControl;

        public HouseRefreshControl()
        {
            this.Size = new Size(720, 22);
            Label label = new Label();
            label.AutoSize = false;
            label.Size = new Size(40, 20);
            label.Location = new Point(0, 3);
            this.Controls.Add(label);
            for (int i = 0; i < 12; i++)
            {
                CheckBox cb = new CheckBox();
                cb.Size = new Size(55, 20);
                cb.Location = new Point(45 + (11 - i) * 56, 0);
                cb.CheckedChanged += new EventHandler(Minute_CheckedChanged);
                this.Controls.Add(cb);
            }
        }

        /// <summary>勾选的分钟</summary>
        public List<int> SelectMinutes
        {
            get { return _selectMinutes; }
        }

        /// <summary>这一行的小时</summary>
        public int CurHour
        {
            get { return _curHour; }
            set
            {
                _curHour = value;
                this.Controls[0].Text = value.ToString().PadLeft(2, '0') + "点";
            }
        }

        /// <summary>
        /// 按框上的文字（如 "05分"）重算勾选的分钟。
        /// </summary>
        public void RefreshTimes()
        {
            _selectMinutes = new List<int>();
            foreach (Control c in this.Controls)
            {
                CheckBox cb = c as CheckBox;
                int minute;
                if (cb != null && cb.Checked && int.TryParse(cb.Text.Replace("分", string.Empty), out minute) && !_selectMinutes.Contains(minute))
                {
                    _selectMinutes.Add(minute);
                }
            }
            _selectMinutes.Sort();
        }

        /// <summary>
        /// 勾上 times 中属于这一小时（Width 为小时，Height 为分钟）的分钟。
        /// </summary>
        public void SelectTimes(List<Size> times)
        {
            _checking = true;
            foreach (Control c in this.Controls)
            {
                CheckBox cb = c as CheckBox;
                int minute;
                if (cb != null && int.TryParse(cb.Text.Replace("分", string.Empty), out minute))
                {
                    cb.Checked = times.Contains(new Size(CurHour, minute));
                }
            }
            _checking = false;
            RefreshTimes();
        }

        private void Minute_CheckedChanged(object sender, EventArgs e)
        {
            if (_checking)
            {
                return;
            }
            CheckBox cb = sender as CheckBox;
            CurClickControl = cb;
            if (cb.Checked && RefreshControlCheckCountHandler != null && !RefreshControlCheckCountHandler(this))
            {
                _checking = true;
                cb.Checked = false;
                _checking = false;
            }
            RefreshTimes();
        }
    }
}
