using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HouseClientHelper.Common;

namespace HouseClient
{
    /// <summary>
    /// 大图编辑：看房源的全部图片（上一张、下一张），改标题、旋转，保存后 IsSave 为 true。
    /// pictureBox1.Tag 为当前显示的图（由打开者释放）。
    /// </summary>
    public class HouseEditImage : BaseForm
    {
        public PictureBox pictureBox1;
        private TextBox txtTitle;
        private Button btnPrev;
        private Button btnNext;
        private Button btnRotate;
        private Button btnSave;
        private List<HouseImage> _imgs;
        private int _index;
        private int _rotate;
        private bool _isSave;

        public HouseEditImage()
        {
            this.Text = "图片编辑";
            pictureBox1 = new PictureBox();
            pictureBox1.Location = new Point(10, 10);
            pictureBox1.Size = new Size(640, 480);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            txtTitle = new TextBox();
            txtTitle.Location = new Point(10, 500);
            txtTitle.Size = new Size(200, 21);
            btnPrev = NewButton("上一张", 220, delegate { Show(_index - 1); });
            btnNext = NewButton("下一张", 300, delegate { Show(_index + 1); });
            btnRotate = NewButton("旋转", 380, delegate { RotateCurrent(); });
            btnSave = NewButton("保存", 575, delegate { Save(); });
            this.ClientSize = new Size(660, 535);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Controls.AddRange(new Control[] { pictureBox1, txtTitle, btnPrev, btnNext, btnRotate, btnSave });
        }

        private Button NewButton(string text, int left, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Location = new Point(left, 498);
            b.Click += click;
            return b;
        }

        public bool IsSave
        {
            get { return _isSave; }
        }

        public void Initial(HouseImage hi, List<HouseImage> imgs, ImageControl ic)
        {
            _imgs = imgs;
            Show(Math.Max(0, imgs.IndexOf(hi)));
        }

        private void Show(int index)
        {
            if (_imgs == null || index < 0 || index >= _imgs.Count)
            {
                return;
            }
            _index = index;
            _rotate = 0;
            HouseImage hi = _imgs[index];
            txtTitle.Text = hi.Title;
            if (pictureBox1.Tag != null)
            {
                (pictureBox1.Tag as Bitmap).Dispose();
            }
            Image img = ImageDeal.GetImageFromFile(hi.LocalImage);
            Bitmap bmp = img == null ? new Bitmap(1, 1) : new Bitmap(img);
            pictureBox1.Tag = bmp;
            pictureBox1.Image = bmp;
        }

        private void RotateCurrent()
        {
            Bitmap bmp = pictureBox1.Tag as Bitmap;
            Bitmap rotated = (Bitmap)HouseEditHelper.Rotate(bmp, 90);
            bmp.Dispose();
            pictureBox1.Tag = rotated;
            pictureBox1.Image = rotated;
            _rotate = (_rotate + 90) % 360;
        }

        private void Save()
        {
            HouseImage hi = _imgs[_index];
            hi.Title = txtTitle.Text.Trim();
            if (_rotate > 0 && File.Exists(hi.LocalImage))
            {
                ImageDeal.SaveQuality(pictureBox1.Tag as Bitmap, hi.LocalImage, 90);
            }
            _rotate = 0;
            _isSave = true;
        }
    }
}
