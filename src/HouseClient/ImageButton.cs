using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// A flat button that shows an image, or a swatch of ImageColor (a colour choice). Checked
    /// draws it as chosen when EnableChecked is set; IsGray draws its image grey while disabled.
    /// </summary>
    public class ImageButton : Button
    {
        private Color _imageColor = Color.Empty;
        private bool _checked;
        private bool _enableChecked;
        private bool _isGray = true;

        public ImageButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        public Color ImageColor
        {
            get { return _imageColor; }
            set { _imageColor = value; Invalidate(); }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; Invalidate(); }
        }

        public bool EnableChecked
        {
            get { return _enableChecked; }
            set { _enableChecked = value; Invalidate(); }
        }

        public bool IsGray
        {
            get { return _isGray; }
            set { _isGray = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Enabled && !_isGray && Image != null)
            {
                e.Graphics.DrawImage(Image, (Width - Image.Width) / 2, (Height - Image.Height) / 2, Image.Width, Image.Height);
            }
            if (_imageColor != Color.Empty)
            {
                using (SolidBrush brush = new SolidBrush(_imageColor))
                {
                    e.Graphics.FillRectangle(brush, 2, 2, Width - 4, Height - 4);
                }
            }
            if (_checked && _enableChecked)
            {
                using (Pen pen = new Pen(SystemColors.Highlight, 2))
                {
                    e.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
                }
            }
        }
    }
}
