using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using HouseClient;

namespace HouseClientHelper
{
    /// <summary>
    /// 图片物件：src 为图片文件（如头像、二维码）。
    /// </summary>
    public class WaterImageItem : WaterItem
    {
        private string _src;
        private Image _image;

        public override WaterItemType Type
        {
            get { return WaterItemType.Image; }
        }

        public string Src
        {
            get { return _src; }
            set
            {
                _src = value;
                _image = null;
            }
        }

        /// <summary>
        /// src 的图片；没有或读不出时为 null。
        /// </summary>
        public Image CurImage
        {
            get
            {
                if (_image == null && !string.IsNullOrEmpty(_src) && File.Exists(_src))
                {
                    _image = ImageDeal.GetImageFromFile(_src);
                }
                return _image;
            }
        }

        protected override void Load(XmlElement ele)
        {
            _src = ele.GetAttribute("src");
        }

        protected override void SaveTo(XmlElement ele)
        {
            ele.SetAttribute("src", _src ?? string.Empty);
        }

        public override void Draw(Graphics g, Size size)
        {
            Image img = CurImage;
            if (img == null)
            {
                return;
            }
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = Alpha / 100f;
            using (ImageAttributes attr = new ImageAttributes())
            {
                attr.SetColorMatrix(matrix);
                g.DrawImage(img, new Rectangle(GetRedictLeft(size), GetRedictTop(size), GetRedictWidth(size), GetRedictHeight(size)), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
            }
        }
    }
}
