using System.Drawing;
using System.Drawing.Drawing2D;

namespace HouseClientHelper.Properties
{
    /// <summary>
    /// 房源录入、水印和打印用的图片。原图片资源不在程序中，这里画出同样用途的简单图片：
    /// 旋转按钮、水印设置的样图、头像占位图和打印单的公司标志占位图。
    /// </summary>
    internal class Resources
    {
        /// <summary>旋转按钮（20*20，顺时针箭头）</summary>
        internal static Image rotate
        {
            get
            {
                Bitmap bmp = new Bitmap(20, 20);
                using (Graphics g = Graphics.FromImage(bmp))
                using (Pen pen = new Pen(Color.SteelBlue, 2))
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.DrawArc(pen, 3, 3, 14, 14, -60, 300);
                    g.FillPolygon(Brushes.SteelBlue, new Point[] { new Point(12, 1), new Point(18, 5), new Point(12, 8) });
                }
                return bmp;
            }
        }

        /// <summary>水印设置的样图（400*300）</summary>
        internal static Image model
        {
            get
            {
                Bitmap bmp = new Bitmap(400, 300);
                using (Graphics g = Graphics.FromImage(bmp))
                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 400, 300), Color.LightSteelBlue, Color.Wheat, 90f))
                {
                    g.FillRectangle(brush, 0, 0, 400, 300);
                }
                return bmp;
            }
        }

        /// <summary>没有选图片的图片物件的占位图</summary>
        internal static Image head
        {
            get
            {
                Bitmap bmp = new Bitmap(100, 100);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Gainsboro);
                    g.FillEllipse(Brushes.Gray, 30, 12, 40, 40);
                    g.FillEllipse(Brushes.Gray, 15, 56, 70, 60);
                }
                return bmp;
            }
        }

        /// <summary>打印单上没有公司标志时的占位图</summary>
        internal static Image logo
        {
            get
            {
                Bitmap bmp = new Bitmap(120, 60);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                }
                return bmp;
            }
        }
    }
}
