using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl
{
    /// <summary>
    /// 标签页控件:自绘标签,可显示关闭按钮;点击关闭按钮时发出DD_TabPageClosedEvent(sender为该TabPage)
    /// </summary>
    public class ErpTabControl : TabControl
    {
        public Color DD_TabCloseBackColor = Color.White;
        public bool DD_TabCloseShow = false;
        public Size DD_TabCloseSize = new Size(12, 12);
        public Color DD_TabPageBorderColor = Color.WhiteSmoke;
        public Color DD_TabTextNormalColor = Color.Black;
        public Color DD_TabTextSelectedColor = Color.Black;
        public int DD_TabTextOffsetLeft = 0;

        /// <summary>
        /// 标签页关闭按钮被点击
        /// </summary>
        public event EventHandler DD_TabPageClosedEvent;

        public ErpTabControl()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.SizeMode = TabSizeMode.Fixed;
        }

        private Rectangle GetCloseRect(int index)
        {
            Rectangle r = this.GetTabRect(index);
            return new Rectangle(r.Right - DD_TabCloseSize.Width - 4, r.Top + (r.Height - DD_TabCloseSize.Height) / 2,
                DD_TabCloseSize.Width, DD_TabCloseSize.Height);
        }

        private bool CloseVisible
        {
            get { return DD_TabCloseShow && DD_TabCloseSize.Width > 0 && DD_TabCloseSize.Height > 0; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= this.TabPages.Count)
            {
                return;
            }
            Rectangle r = this.GetTabRect(e.Index);
            bool selected = (e.Index == this.SelectedIndex);
            Color textColor = selected ? DD_TabTextSelectedColor : DD_TabTextNormalColor;
            if (textColor.ToArgb() == Color.White.ToArgb())
            {
                // 白色文字画在默认的浅色标签上看不见
                textColor = selected ? Color.Black : Color.DimGray;
            }
            using (Brush back = new SolidBrush(selected ? Color.White : DD_TabPageBorderColor))
            {
                e.Graphics.FillRectangle(back, r);
            }
            TextRenderer.DrawText(e.Graphics, this.TabPages[e.Index].Text, this.Font,
                new Point(r.Left + DD_TabTextOffsetLeft, r.Top + (r.Height - this.Font.Height) / 2), textColor);
            if (CloseVisible)
            {
                Rectangle c = GetCloseRect(e.Index);
                using (Pen pen = new Pen(textColor, 1.5f))
                {
                    e.Graphics.DrawLine(pen, c.Left + 2, c.Top + 2, c.Right - 2, c.Bottom - 2);
                    e.Graphics.DrawLine(pen, c.Right - 2, c.Top + 2, c.Left + 2, c.Bottom - 2);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!CloseVisible || e.Button != MouseButtons.Left)
            {
                return;
            }
            for (int i = 0; i < this.TabPages.Count; i++)
            {
                if (GetCloseRect(i).Contains(e.Location))
                {
                    if (DD_TabPageClosedEvent != null)
                    {
                        DD_TabPageClosedEvent(this.TabPages[i], EventArgs.Empty);
                    }
                    break;
                }
            }
        }
    }
}
