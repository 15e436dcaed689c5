using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace HouseClient
{
    /// <summary>
    /// 按像素读写位图：构造时把像素读进内存，用 [x, y] 读写颜色，
    /// 显式转换回 Bitmap 时把改动写回原位图。
    /// </summary>
    public class Bitmap0
    {
        private readonly Bitmap _bitmap;
        private readonly int[] _pixels;
        private readonly int _width;

        public Bitmap0(Bitmap bitmap)
        {
            _bitmap = bitmap;
            _width = bitmap.Width;
            _pixels = new int[bitmap.Width * bitmap.Height];
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, _pixels, y * _width, _width);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }

        public Color this[int x, int y]
        {
            get { return Color.FromArgb(_pixels[y * _width + x]); }
            set { _pixels[y * _width + x] = value.ToArgb(); }
        }

        /// <summary>
        /// 该点 R、G、B 之和，全黑为 0。
        /// </summary>
        public int Sum(int x, int y)
        {
            Color c = this[x, y];
            return c.R + c.G + c.B;
        }

        public static explicit operator Bitmap(Bitmap0 bmp)
        {
            Bitmap bitmap = bmp._bitmap;
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    Marshal.Copy(bmp._pixels, y * bmp._width, data.Scan0 + y * data.Stride, bmp._width);
                }
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }
    }
}
