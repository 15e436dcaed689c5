using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace HouseClient
{
    /// <summary>
    /// 图片处理：读文件（不锁文件）、按质量存 JPEG、缩放、盖图。
    /// </summary>
    public static class ImageDeal
    {
        /// <summary>
        /// 读入图片，文件读不了或不是图片时返回 null。
        /// </summary>
        public static Image GetImageFromFile(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return null;
                }
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>
        /// 按给定质量（0-100）存为 JPEG，目录不存在时先建目录。
        /// </summary>
        public static void SaveQuality(Image image, string path, long quality)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            ImageCodecInfo jpeg = null;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == ImageFormat.Jpeg.Guid)
                {
                    jpeg = codec;
                }
            }
            using (Bitmap copy = new Bitmap(image.Width, image.Height))
            {
                using (Graphics g = Graphics.FromImage(copy))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
                if (jpeg == null)
                {
                    copy.Save(path, ImageFormat.Jpeg);
                    return;
                }
                using (EncoderParameters args = new EncoderParameters(1))
                {
                    args.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                    copy.Save(path, jpeg, args);
                }
            }
        }

        /// <summary>
        /// 缩放到给定大小（不保持比例）。
        /// </summary>
        public static Image Scale(this Image image, Size size)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.DrawImage(image, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }
            return bitmap;
        }

        /// <summary>
        /// 宽度缩放到 width，高度按比例。
        /// </summary>
        public static Image ScaleFixWidth(Image image, int width)
        {
            return Scale(image, new Size(width, (int)Math.Round((double)image.Height * width / image.Width)));
        }

        /// <summary>
        /// 高度缩放到 height，宽度按比例。
        /// </summary>
        public static Image ScaleFixHeight(Image image, int height)
        {
            return Scale(image, new Size((int)Math.Round((double)image.Width * height / image.Height), height));
        }

        /// <summary>
        /// 按比例缩小到不超过 maxWidth×maxHeight；本来就不超过时按原大小复制一份。
        /// </summary>
        public static Image ScaleCutEx(Image image, int maxWidth, int maxHeight)
        {
            double rate = Math.Min(1.0, Math.Min((double)maxWidth / image.Width, (double)maxHeight / image.Height));
            return Scale(image, new Size((int)(image.Width * rate), (int)(image.Height * rate)));
        }

        /// <summary>
        /// 把 cover 缩放后画到 image 的 rect 区域上（直接改 image）。
        /// </summary>
        public static void DrawOverrideImage(Image image, Rectangle rect, Image cover)
        {
            using (Graphics g = Graphics.FromImage(image))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(cover, rect);
            }
        }
    }
}
