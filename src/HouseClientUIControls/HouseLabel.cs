/*
 * User control that draws one string itself in its own font and color and resizes to the measured
 * text. Setting Font or Text re-measures and repaints; setting ForeColor only repaints. Nothing is
 * measured or drawn until a font has been assigned.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace HouseClientUIControls
{
    public partial class HouseLabel : UserControl
    {
        /// <summary>
        /// Set to yellow in the constructor; ForeColor returns this field and never falls back to
        /// the base color.
        /// </summary>
        Color _color;

        Font _font = null;
        /// <summary>
        /// Font, ForeColor and Text are kept in local fields, not in the base control's. Until a font
        /// is assigned, reading Font gives the control's default font; nothing is drawn with it.
        /// </summary>
        public override Font Font
        {
            get
            {
                return _font ?? base.Font;
            }
            set
            {
                _font = value;

                ReSize();

                this.Refresh();
            }
        }

        public override Color ForeColor
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Null until Text is first set.
        /// </summary>
        String _text = null;
        public override string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                ReSize();
                this.Refresh();
            }
        }

        private void ReSize()
        {
            if (_font != null)
            {
                // Reading Handle creates the window handle if none exists yet. The measured size
                // is truncated to whole pixels; e.g. 52.7 × 14.3 becomes 52 × 14.
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                {
                    // Uses the same rendering hint as OnPaint.
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    SizeF size = g.MeasureString(_text, _font);
                    this.Size = new Size((int)size.Width, (int)size.Height);
                }
            }
        }

        public HouseLabel()
        {
            InitializeComponent();

            _color = Color.Yellow;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Without an assigned font the control paints nothing at all, not even in the default
            // font.
            if (_font == null)
                return;
            SolidBrush _brush = new SolidBrush(_color);
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Drawn from the top-left corner, the same origin that ReSize measures from.
            e.Graphics.DrawString(_text, _font,
                _brush, new PointF(0, 0));
        }
    }
}
