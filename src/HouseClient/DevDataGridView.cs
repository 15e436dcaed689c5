using System.Drawing;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>The program's data grid: a DataGridView that shows BgImage in its middle while it has no rows.</summary>
    public class DevDataGridView : DataGridView
    {
        private Image _bgImage;

        public Image BgImage
        {
            get { return _bgImage; }
            set
            {
                _bgImage = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_bgImage != null && Rows.Count == 0)
            {
                e.Graphics.DrawImage(_bgImage, (Width - _bgImage.Width) / 2, (Height - _bgImage.Height) / 2, _bgImage.Width, _bgImage.Height);
            }
        }
    }
}
