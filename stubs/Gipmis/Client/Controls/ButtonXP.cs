// Stands for Gipmis.Client.Controls.ButtonXP of the outside Gipmis.Client library: a button painted
// in one of a few colour schemes, with a hint shown as a tooltip and its own text colour.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gipmis.Client.Controls
{
    public class ButtonXP : Button
    {
        public enum Schemes
        {
            Default,
            Blue,
            BlueWhite
        }

        private Schemes _scheme = Schemes.Default;
        private string _hint = string.Empty;
        private Color _textColor = Color.Empty;
        private ToolTip _toolTip;
        private bool _hover;
        private bool _pressed;

        public ButtonXP()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Schemes Scheme
        {
            get { return _scheme; }
            set { _scheme = value; Invalidate(); }
        }

        /// <summary>Kept as the designer sets it; the scheme is painted either way.</summary>
        public bool DefaultScheme { get; set; }

        /// <summary>Tooltip text shown when the mouse rests on the button.</summary>
        public string Hint
        {
            get { return _hint; }
            set
            {
                _hint = value ?? string.Empty;
                if (_toolTip == null && _hint.Length > 0)
                    _toolTip = new ToolTip();
                if (_toolTip != null)
                    _toolTip.SetToolTip(this, _hint);
            }
        }

        /// <summary>Colour of the caption; the scheme's own colour when empty.</summary>
        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; Invalidate(); }
        }

        protected override void OnMouseEnter(System.EventArgs e) { _hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(System.EventArgs e) { _hover = false; _pressed = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { _pressed = e.Button == MouseButtons.Left; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color top, bottom, border, text;
            switch (_scheme)
            {
                case Schemes.Blue:
                    top = Color.FromArgb(86, 160, 240); bottom = Color.FromArgb(30, 110, 210); border = Color.FromArgb(20, 80, 170); text = Color.White;
                    break;
                case Schemes.BlueWhite:
                    top = Color.White; bottom = Color.FromArgb(214, 232, 252); border = Color.FromArgb(120, 160, 210); text = Color.FromArgb(20, 60, 120);
                    break;
                default:
                    top = Color.White; bottom = Color.FromArgb(226, 226, 226); border = Color.FromArgb(150, 150, 150); text = ForeColor;
                    break;
            }
            if (BackColor.A == 255)
                bottom = BackColor;
            if (_pressed) { Color c = top; top = bottom; bottom = c; }
            else if (_hover) top = ControlPaint.Light(top);
            if (_textColor != Color.Empty)
                text = _textColor;
            if (!Enabled)
                text = SystemColors.GrayText;

            if (Parent != null)
                e.Graphics.Clear(Parent.BackColor);
            Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
            if (rect.Width > 0 && rect.Height > 0)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, top, bottom, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(brush, rect);
                using (Pen pen = new Pen(border))
                    e.Graphics.DrawRectangle(pen, rect);
            }
            if (Image != null)
                e.Graphics.DrawImage(Image, 4, (Height - Image.Height) / 2, Image.Width, Image.Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, text,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (Focused && ShowFocusCues)
                ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _toolTip != null)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
