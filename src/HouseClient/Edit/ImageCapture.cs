using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HouseClient
{
    /// <summary>
    /// 图片剪裁：打开一张图片，用鼠标框出要保留的部分，另存为新图片。
    /// </summary>
    public class ImageCapture : BaseForm
    {
        private PictureBox pbImage;
        private Button btnOpen;
        private Button btnSave;
        private Image _image;
        private Point _start;
        private Rectangle _rect;

        public ImageCapture()
        {
            this.Text = "图片剪裁";
            pbImage = new PictureBox();
            pbImage.Location = new Point(10, 40);
            pbImage.Size = new Size(640, 480);
            pbImage.SizeMode = PictureBoxSizeMode.Zoom;
            pbImage.BorderStyle = BorderStyle.FixedSingle;
            pbImage.MouseDown += new MouseEventHandler(pbImage_MouseDown);
            pbImage.MouseMove += new MouseEventHandler(pbImage_MouseMove);
            pbImage.Paint += new PaintEventHandler(pbImage_Paint);
            btnOpen = new Button();
            btnOpen.Text = "打开图片";
            btnOpen.Location = new Point(10, 8);
            btnOpen.Click += new EventHandler(btnOpen_Click);
            btnSave = new Button();
            btnSave.Text = "保存剪裁";
            btnSave.Location = new Point(100, 8);
            btnSave.Click += new EventHandler(btnSave_Click);
            this.ClientSize = new Size(660, 530);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { btnOpen, btnSave, pbImage });
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.InitialDirectory = HouseEdit.OpenDialogPath;
                dialog.Filter = "图片文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _image = ImageDeal.GetImageFromFile(dialog.FileName);
                    pbImage.Image = _image;
                    _rect = Rectangle.Empty;
                }
            }
        }

        /// <summary>
        /// 图片框中的位置换成图片上的位置（图片按比例缩放居中显示）。
        /// </summary>
        private Point ToImage(Point p)
        {
            float scale = Math.Min((float)pbImage.ClientSize.Width / _image.Width, (float)pbImage.ClientSize.Height / _image.Height);
            float ox = (pbImage.ClientSize.Width - _image.Width * scale) / 2;
            float oy = (pbImage.ClientSize.Height - _image.Height * scale) / 2;
            int x = (int)((p.X - ox) / scale);
            int y = (int)((p.Y - oy) / scale);
            return new Point(Math.Max(0, Math.Min(_image.Width, x)), Math.Max(0, Math.Min(_image.Height, y)));
        }

        private void pbImage_MouseDown(object sender, MouseEventArgs e)
        {
            _start = e.Location;
            _rect = Rectangle.Empty;
        }

        private void pbImage_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _image != null)
            {
                _rect = Rectangle.FromLTRB(Math.Min(_start.X, e.X), Math.Min(_start.Y, e.Y), Math.Max(_start.X, e.X), Math.Max(_start.Y, e.Y));
                pbImage.Invalidate();
            }
        }

        private void pbImage_Paint(object sender, PaintEventArgs e)
        {
            if (!_rect.IsEmpty)
            {
                e.Graphics.DrawRectangle(Pens.Red, _rect);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_image == null || _rect.Width < 2 || _rect.Height < 2)
            {
                ShowError("请先打开图片并框出要保留的部分", btnSave);
                return;
            }
            Point a = ToImage(_rect.Location);
            Point b = ToImage(new Point(_rect.Right, _rect.Bottom));
            Rectangle src = Rectangle.FromLTRB(a.X, a.Y, b.X, b.Y);
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "JPG图片|*.jpg";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    using (Bitmap bmp = new Bitmap(src.Width, src.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.DrawImage(_image, new Rectangle(0, 0, src.Width, src.Height), src, GraphicsUnit.Pixel);
                        }
                        ImageDeal.SaveQuality(bmp, dialog.FileName, 90);
                    }
                    ShowInfo("保存成功");
                }
            }
        }
    }
}
