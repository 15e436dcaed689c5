/*
 * A TextBox that paints a grey hint text over itself while it is empty. WndProc lets the normal
 * paint run first and then draws the hint on top when the box is unfocused and has no text.
 * OnMouseLeave draws the same hint when the box is empty. Setting DD_Describing invalidates the
 * control so the next paint shows the new hint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsaria.House.Erp.ErpControl
{
    /// <summary>
    /// 输入框
    /// </summary>
    public class ErpSelfDescribingTextBox : TextBox
    {
        private String _dd_Describing = "";


        /// <summary>
        /// Windows message number for WM_PAINT, checked in WndProc.
        /// </summary>
        private const int WM_PAINT = 0xF;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue("请输入")]
        [System.ComponentModel.Category("自定义属性")]
        public String DD_Describing
        {
            get
            {
                return _dd_Describing;
            }
            set
            {
                // Null is rejected, so WndProc can read DD_Describing.Length without a null check.
                if (value == null)
                    throw new ArgumentNullException("value");
                _dd_Describing = value;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            //鼠标离开控件时文本框为空，则显示描述文字
            if (String.IsNullOrEmpty(this.Text))
            {
                TextFormatFlags flags = TextFormatFlags.EndEllipsis
                                       | TextFormatFlags.NoPrefix
                                       | TextFormatFlags.NoPadding;
                using (Graphics graphics = this.CreateGraphics())
                {
                    Rectangle r = this.ClientRectangle;
                    r.Offset(4, 1);
                    // The rectangle is moved 4 px right and 1 px down. EndEllipsis cuts a hint
                    // that is too long with an ellipsis, and NoPrefix shows '&' as a plain
                    // character.
                    TextRenderer.DrawText(graphics, DD_Describing, this.Font, r, SystemColors.GrayText, flags);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base paint runs first so the hint lands on top of the native drawing instead of
            // being painted over by it.
            base.WndProc(ref m);
            //文本框没有文本时绘制描述文字，同MS的Search框的效果
            if (m.Msg == WM_PAINT && !this.Focused && this.TextLength == 0 && DD_Describing.Length > 0)
            {
                TextFormatFlags flags = TextFormatFlags.EndEllipsis
                                       | TextFormatFlags.NoPrefix
                                       | TextFormatFlags.NoPadding;

                using (Graphics graphics = this.CreateGraphics())
                {
                    Rectangle r = this.ClientRectangle;
                    r.Offset(4, 1);
                    TextRenderer.DrawText(graphics, DD_Describing, this.Font, r, SystemColors.GrayText, flags);
                }
            }
        }

    }
}
