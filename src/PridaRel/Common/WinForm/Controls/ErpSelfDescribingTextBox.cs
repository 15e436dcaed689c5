/*
 * A TextBox that shows a grey prompt, DD_Describing, while it holds no text. The prompt is not
 * drawn in OnPaint. Instead it is painted through CreateGraphics after the native WM_PAINT has
 * run, and again when the mouse leaves the box. Assigning a new prompt invalidates the control,
 * which triggers that paint path.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace PridaRel.Common.WinForm.Controls
{
    public class ErpSelfDescribingTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        /// <summary>
        /// The field starts empty, so WndProc draws no prompt until a non-empty value is assigned.
        /// </summary>
        private string _dd_Describing = "";

        [DefaultValue("请输入")]
        [Browsable(true)]
        [Category("自定义属性")]
        public string DD_Describing
        {
            get { return _dd_Describing; }
            set
            {
                // Rejecting null means the Length read in WndProc never meets a null string.
                if (value == null) throw new ArgumentNullException("value");
                _dd_Describing = value;
                // Invalidate queues a WM_PAINT, so the new prompt shows without waiting for other
                // input.
                this.Invalidate();
            }
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // This path checks only for empty text. It ignores focus and prompt length, unlike
            // WndProc, so the prompt can appear here while the box has focus.
            if (string.IsNullOrEmpty(this.Text))
            {
                TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;
                using (Graphics g = this.CreateGraphics())
                {
                    Rectangle rect = this.ClientRectangle;
                    // The offset of 4 right and 1 down, combined with NoPadding, lines the prompt
                    // up roughly where typed text begins.
                    rect.Offset(4, 1);
                    TextRenderer.DrawText(g, this.DD_Describing, this.Font, rect, SystemColors.GrayText, flags);
                }
            }
        }
        protected override void WndProc(ref Message m)
        {
            // The base call comes first so the native control finishes painting. Drawing the
            // prompt before it would leave the prompt painted over.
            base.WndProc(ref m);
            // The prompt is skipped while focused, so the user sees an empty box with a caret once
            // typing can begin.
            if (m.Msg == WM_PAINT && !this.Focused && this.TextLength == 0 && this.DD_Describing.Length > 0)
            {
                TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding;
                using (Graphics g = this.CreateGraphics())
                {
                    Rectangle rect = this.ClientRectangle;
                    rect.Offset(4, 1);
                    TextRenderer.DrawText(g, this.DD_Describing, this.Font, rect, SystemColors.GrayText, flags);
                }
            }
        }
    }
}
