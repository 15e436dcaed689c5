using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl
{
    /// <summary>
    /// 月历:显示一个月(6周)的日期及每日的数量,可翻月、点选日期
    /// </summary>
    public class ErpMonthCalendar : UserControl
    {
        /// <summary>
        /// 一天
        /// </summary>
        public class DayItem
        {
            public DateTime Date;
            public int Count;
        }

        /// <summary>
        /// 点选某天
        /// </summary>
        public Action<DayItem> DD_SelectDayHandler;
        /// <summary>
        /// 显示的日期范围改变(第一天,最后一天)
        /// </summary>
        public Action<DayItem, DayItem> DD_DateChangedHandler;

        private DateTime _month;
        private List<DayItem> _days = new List<DayItem>();
        private Label _title;
        private Button _prev;
        private Button _next;
        private Panel _grid;
        private const int HeaderHeight = 30;

        public ErpMonthCalendar()
        {
            _prev = new Button() { Text = "<", Width = 30, Location = new Point(5, 3) };
            _next = new Button() { Text = ">", Width = 30 };
            _title = new Label() { AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Location = new Point(40, 3), Height = 23 };
            _grid = new Panel() { Location = new Point(0, HeaderHeight) };
            _grid.Paint += Grid_Paint;
            _grid.MouseClick += Grid_MouseClick;
            _prev.Click += delegate { SetMonth(_month.AddMonths(-1)); };
            _next.Click += delegate { SetMonth(_month.AddMonths(1)); };
            this.Controls.Add(_prev);
            this.Controls.Add(_next);
            this.Controls.Add(_title);
            this.Controls.Add(_grid);
            this.Resize += delegate { DoLayout(); };
            DateTime now = DateTime.Now;
            SetMonth(new DateTime(now.Year, now.Month, 1), false);
            DoLayout();
        }

        public DateTime Month
        {
            get { return _month; }
        }

        private void DoLayout()
        {
            _next.Location = new Point(this.ClientSize.Width - _next.Width - 5, 3);
            _title.Width = Math.Max(0, _next.Left - _title.Left - 5);
            _grid.Size = new Size(this.ClientSize.Width, Math.Max(0, this.ClientSize.Height - HeaderHeight));
            _grid.Invalidate();
        }

        private void SetMonth(DateTime month)
        {
            SetMonth(month, true);
        }

        private void SetMonth(DateTime month, bool raise)
        {
            _month = new DateTime(month.Year, month.Month, 1);
            _title.Text = _month.ToString("yyyy年MM月");
            _days.Clear();
            DateTime first = _month.AddDays(-(int)_month.DayOfWeek);
            for (int i = 0; i < 42; i++)
            {
                _days.Add(new DayItem() { Date = first.AddDays(i) });
            }
            _grid.Invalidate();
            if (raise && DD_DateChangedHandler != null)
            {
                DD_DateChangedHandler(_days[0], _days[_days.Count - 1]);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DD_DateChangedHandler != null)
            {
                DD_DateChangedHandler(_days[0], _days[_days.Count - 1]);
            }
        }

        /// <summary>
        /// 重新统计每天的数量:先清零,再对每天调用action
        /// </summary>
        public void BindDayData(Action<DayItem> action)
        {
            foreach (DayItem day in _days)
            {
                day.Count = 0;
                action(day);
            }
            _grid.Invalidate();
        }

        private Rectangle CellRect(int index)
        {
            int w = _grid.Width / 7, h = (_grid.Height - 20) / 6;
            return new Rectangle((index % 7) * w, 20 + (index / 7) * h, w, h);
        }

        private void Grid_Paint(object sender, PaintEventArgs e)
        {
            string[] weekNames = { "日", "一", "二", "三", "四", "五", "六" };
            int w = _grid.Width / 7;
            for (int i = 0; i < 7; i++)
            {
                TextRenderer.DrawText(e.Graphics, weekNames[i], this.Font, new Rectangle(i * w, 0, w, 20), Color.Black);
            }
            for (int i = 0; i < _days.Count; i++)
            {
                DayItem day = _days[i];
                Rectangle r = CellRect(i);
                Color color = day.Date.Month == _month.Month ? Color.Black : Color.Gray;
                if (day.Date.Date == DateTime.Today)
                {
                    e.Graphics.FillRectangle(Brushes.LightYellow, r);
                }
                e.Graphics.DrawRectangle(Pens.LightGray, r);
                TextRenderer.DrawText(e.Graphics, day.Date.Day.ToString(), this.Font, new Point(r.Left + 2, r.Top + 2), color);
                if (day.Count > 0)
                {
                    TextRenderer.DrawText(e.Graphics, day.Count.ToString(), this.Font, r, Color.Red,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
            }
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < _days.Count; i++)
            {
                if (CellRect(i).Contains(e.Location))
                {
                    if (DD_SelectDayHandler != null)
                    {
                        DD_SelectDayHandler(_days[i]);
                    }
                    return;
                }
            }
        }
    }
}
