/*
 * Builds small rounded badge bitmaps once at startup and combines them into one horizontal strip
 * per house record, caching each strip under a string built from the badges it contains. Init must
 * run before GetImage, because GetImage reads the static badge fields and _vr's height without
 * null checks. GetImage walks the record's flags in a fixed order, collecting the strip width, the
 * cache key and the badges that apply. It then returns the cached strip or draws a new one from
 * left to right. It also reports unverified video or pictures through the ref msg argument.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace HouseClient
{
   public class IconHelper
   {
       private const string VrName = "VR";
       private const string PicName = "Pic";
       private const string VideoName = "Video";
       private const string KeyName = "Key";
       private const string QrName = "Qr";

       /// <summary>
       /// Cache of composed strips keyed by badge combination. Entries are never removed, so every
       /// caller with the same combination receives the same Bitmap instance.
       /// </summary>
       private static Dictionary<string,Bitmap> _dictImages=new Dictionary<string,Bitmap>();

       /// <summary>
        /// 初始化方法
       /// </summary>
       public static void Init()
       {
           // The VR badge is 17 wide and the others are 16; all are 17 tall, and GetImage takes
           // every strip's height from _vr.
           _vr = new Bitmap(17, 17);
           SetPic(_vr, 36583, 12254, 13190, VrName);

           _pic = new Bitmap(16, 17);
           SetPic(_pic, 3197961, 890628, 681750, "图");

           _video = new Bitmap(16, 17);
           SetPic(_video, 12811519, 10490086, 7471272, "频");

           // The _0 variants pass isEnabled false, so SetPic ignores their colour arguments and
           // uses a white centre, a fixed grey surround and black text.
           _pic_0 = new Bitmap(16, 17);
           SetPic(_pic_0, 3197961, 890628, 681750, "图",false);

           _video_0 = new Bitmap(16, 17);
           SetPic(_video_0, 12811519, 10490086, 7471272, "频",false);

           _key = new Bitmap(16, 17);
           SetPic(_key, 13660239, 11418386, 8399360, "钥");

           _qr = new Bitmap(16, 17);
           SetPic(_qr, 4763865, 1213103, 744574, "码");

       }

      
       private static Bitmap _vr;
       private static Bitmap _pic;
       private static Bitmap _video;

       private static Bitmap _pic_0;
       private static Bitmap _video_0;
       private static Bitmap _key;
       private static Bitmap _qr;

       /// <summary>
       /// The video branch replaces whatever msg holds, while the picture branch appends to any
       /// existing text with a full-width comma separator.
       /// </summary>
       public static Bitmap GetImage(HouseData data,ref string msg)
       {
           Bitmap bitmap=null;

           string key=string.Empty;
           int width = 0;
           if (data.IsHaveVr)
           {
               width += _vr.Width;
               key = VrName;
           }

           Bitmap key1 = null;
           if (data.IsHaveKey)
           {
               key1 = _key;
               width += _key.Width;
               key += KeyName;
           }

           Bitmap bitmap2 = null;
           // The QR badge is used only when HouseQrCode is non-null and longer than 20 characters;
           // shorter values count as absent.
           if (!(string.IsNullOrEmpty(data.HouseQrCode) || data.HouseQrCode.Length <= 20))
           {
               bitmap2 = _qr;
               width += _qr.Width;
               key=key+bitmap2;
           }

           Bitmap bitmap3 = null;
           // num is the one-pixel gap added to the width after the video and picture badges and
           // used as the drawing step between badges.
           int num = 1;
           // Either an existing upload path or a non-empty, existing VideoPath counts as having a
           // video. File.Exists returns false for null or empty paths.
           if ((File.Exists(data.VideoUploadPath) || ((!string.IsNullOrEmpty(data.VideoPath)) && File.Exists(data.VideoPath))))
           {
               // For example, a record with VR, a key and a verified video reaches "VRKeyVideo1"
               // here.
               key = key + VideoName;
               if (data.VideoIsCheck)
               {
                   key = key + "1";
                   bitmap3 = _video;
               }
               else
               {
                   msg = "[视频]未审核";
                   key = key + "0";
                   bitmap3 = _video_0;
               }
               width +=bitmap3.Width+num;
           }
           Bitmap bitmap4 = null;
           if (data.IsMorePic)
           {
               key = key + PicName;
               if (data.ImageIsCheck)
               {
                   bitmap4 = _pic;
                   key = key + "1";
               }
               else
               {
                   if (string.IsNullOrEmpty(msg))
                   {
                       msg = "[图片]未审核";
                   }
                   else
                   {
                       msg = msg + "，[图片]未审核";
                   }
                   bitmap4 = _pic_0;
                   key = key + "0";

               }
               width += bitmap4.Width + num;
           }

           // An empty key means no badge applies. A spacer image loaded from resources is cached
           // under its own key, which avoids creating a zero-width Bitmap, since that constructor
           // would throw.
           if (string.IsNullOrEmpty(key))
           {
               key = "Spacer";
               if (!_dictImages.TryGetValue(key, out bitmap))
               {
                   bitmap = new Bitmap(ResourceManager.GetImage("Images.Spacer.png"));
                   _dictImages[key] = bitmap;
               }

           }
           else
           {
               if (!_dictImages.TryGetValue(key, out bitmap))
               {
                   // Every strip is 17 pixels high because it uses _vr's height, even when no VR
                   // badge is drawn.
                   Bitmap bitmap5 = new Bitmap(width, _vr.Height);
                   int x = 0;
                  using (Graphics graphics = Graphics.FromImage(bitmap5))
                   {
                       // Badges are drawn in the order VR, pictures, video, key, QR, which differs
                       // from the order in which the key string is built; x advances by each
                       // badge's width plus one pixel.
                       if (data.IsHaveVr)
                       {
                           graphics.DrawImage(_vr, x, 0);
                           x += _vr.Width + num;
                       }
                       if (bitmap4 != null)
                       {
                           graphics.DrawImage(bitmap4, x, 0);
                           x += bitmap4.Width + num;
                       }
                       if (bitmap3 != null)
                       {
                           graphics.DrawImage(bitmap3, x, 0);
                           x += bitmap3.Width + num;
                       }
                       if (key1 != null)
                       {
                           graphics.DrawImage(key1, x, 0);
                           x += key1.Width + num;
                       }
                       if (bitmap2 != null)
                       {
                           graphics.DrawImage(bitmap2, x, 0);
                           x += bitmap2.Width + num;
                       }
                   }
                   _dictImages[key] = bitmap5;
                   bitmap = bitmap5;
               }
           }

           return bitmap;
       }

       /// <summary>
       /// 设置封面图标
       /// </summary>
       /// <param name="b"></param>
       /// <param name="centerColor"></param>
       /// <param name="outerColor"></param>
       /// <param name="borderColor"></param>
       /// <param name="text"></param>
       /// <param name="isEnabled"></param>
       private static void SetPic(Bitmap b, int centerColor, int outerColor, int borderColor, string text, bool isEnabled = true)
       {
           // num and num2 are the last pixel indices; for a 16x17 bitmap they are 15 and 16.
           float num = float.Parse(b.Width.ToString()) - 1f;
           float num2 = float.Parse(b.Height.ToString()) - 1f;
           // The points trace the outline with the corners cut back by one or two pixels. For
           // example, on a 16-wide bitmap the top edge runs from x=2 to x=13.
           PointF[] fArray = new PointF[] { new PointF(2f, 0f), new PointF(num - 2f, 0f), new PointF(num - 1f, 1f), new PointF(num, 2f), new PointF(num, num2 - 2f), new PointF(num - 1f, num2 - 1f), new PointF(2f, num2), new PointF(1f, num2 - 1f), new PointF(0f, num2 - 2f), new PointF(0f, 2f), new PointF(1f, 1f) };
           GraphicsPath path = new GraphicsPath();
           path.AddLines(fArray);
           Color color = isEnabled ? HouseHelper.GetColor(borderColor) : HouseHelper.GetColor(0x595959);
           Pen pen = new Pen(Color.FromArgb(150, color), 1f);
           pen.DashStyle = DashStyle.Solid;
           using (Graphics graphics = Graphics.FromImage(b))
           {
               // The gradient runs from color2 at the path's centre to color3 at the outline, and
               // the single surround colour applies to every outline point.
               PathGradientBrush brush = new PathGradientBrush(path);
               Color color2 = isEnabled ? HouseHelper.GetColor(centerColor) : Color.White;
               brush.CenterColor = color2;
               Color color3 = isEnabled ? HouseHelper.GetColor(outerColor) : HouseHelper.GetColor(0xC7C7C7);
               Color[] colorArray = new Color[] { color3 };
               brush.SurroundColors = colorArray;
               graphics.FillPath(brush, path);
               Font font = new Font("宋体", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
               StringFormat format = new StringFormat();
               format.Alignment = StringAlignment.Center;
               format.LineAlignment = StringAlignment.Center;
               Color color4 = isEnabled ? Color.White : Color.Black;
               Brush brush2 = new SolidBrush(color4);
               // The text is centred horizontally and vertically over the whole bitmap, using a
               // 12-pixel font.
               RectangleF rectf = new RectangleF(0f, 0f, (float)b.Width, (float)b.Height);
               graphics.DrawString(text, font, brush2, rectf, format);
           }
       }
   }
}
