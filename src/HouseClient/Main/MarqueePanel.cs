using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 滚动通知栏：系统通知从右向左循环滚动
    /// </summary>
    public class MarqueePanel : Panel
    {
        private readonly Timer _timer = new Timer();
        private string _text = string.Empty;
        private int _offset = 0;

        /// <summary>
        /// 通知在此控件的线程上更新
        /// </summary>
        public Control InvokeControl = null;

        public MarqueePanel()
        {
            this.DoubleBuffered = true;
            _timer.Interval = 50;
            _timer.Tick += new EventHandler(Timer_Tick);
        }

        /// <summary>
        /// 换成新的通知列表；没有通知时不滚动
        /// </summary>
        public void ReSetList(List<string> list)
        {
            Control invoke = InvokeControl ?? this;
            if (invoke.InvokeRequired)
            {
                invoke.Invoke(new Action<List<string>>(ReSetList), list);
                return;
            }
            _text = list == null ? string.Empty : string.Join("        ", list.ToArray());
            _offset = this.Width;
            _timer.Enabled = _text.Length > 0;
            Invalidate();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _offset -= 2;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_text.Length == 0)
            {
                return;
            }
            SizeF size = e.Graphics.MeasureString(_text, this.Font);
            if (_offset < -size.Width)
            {
                _offset = this.Width;
            }
            e.Graphics.DrawString(_text, this.Font, Brushes.Red, _offset, (this.Height - size.Height) / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
