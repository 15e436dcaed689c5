/*
 * Renders a printable property listing card onto a GDI+ surface in one of five layouts, picked by
 * PrintSetting.Style. Draw clears the canvas to white, turns on anti-aliasing and hands off to a
 * DrawStyleN method. Each style derives a banner height from the canvas height, then half of it
 * for the bottom banner and a tenth for gaps and pen widths, and every font size and position
 * follows from those numbers. The styles share helpers for the title, logo, round type badge, QR
 * code and key/value table. Text that is too wide is shrunk step by step until it fits a share of
 * the canvas width.
 */
using HouseClient;
using HouseCommon;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace HouseClientHelper
{
    /// <summary>
    /// Stateless drawing helpers; every method takes the Graphics, the PrintSetting and the canvas
    /// size it needs as arguments.
    /// </summary>
    public class PrintHelper
    {

        /// <summary>
        /// Entry point: callers pass the surface and the pixel size to fill, and all layout is
        /// computed from that size.
        /// </summary>
        public static void Draw(Graphics g, PrintSetting s, Size size)
        {
            // Clearing first matters because Style1, Style2, Style4 and Style5 only paint their
            // own shapes over whatever is already there.
            g.Clear(Color.White);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.AntiAlias;
            // Style6 and any unknown value leave only the cleared white canvas.
            switch (s.Style)
            {
                case PrintStyle.Style1:
                    DrawStyle1(g, s, size);
                    break;
                case PrintStyle.Style2:
                    DrawStyle2(g, s, size);
                    break;
                case PrintStyle.Style3:
                    DrawStyle3(g, s, size);
                    break;
                case PrintStyle.Style4:
                    DrawStyle4(g, s, size);
                    break;
                case PrintStyle.Style5:
                    DrawStyle5(g, s, size);
                    break;
                case PrintStyle.Style6:
                    break;
                default:
                    break;
            }
        }

        #region 设计5
        /// <summary>
        /// Layout with a main-color top banner holding the title and contact line, and a band under
        /// it for the QR code, type badge and subtitle. Below that is the bordered info table, and
        /// the logo sits in the bottom banner.
        /// </summary>
        private static void DrawStyle5(Graphics g, PrintSetting s, Size size)
        {
            int topHeight = 60;
            int bottomHeight = 0;
            // Worked numbers for a 1000x1400 canvas that is not horizontal: topHeight = 1400/7 =
            // 200, bottomHeight = 100, splitHeight = 20.
            if (s.IsHorizontal)
            {
                topHeight = size.Height / 6;
            }
            else
            {
                topHeight = size.Height / 7;
            }
            bottomHeight = topHeight / 2;
            int splitHeight = topHeight / 10;


            //边框
            SolidBrush b = new SolidBrush(s.MainColor);
            Pen p = new Pen(b, splitHeight);

            // The side lines are centered on x = 0 and x = Width, so only half of each pen width
            // falls inside the canvas.
            g.DrawLine(p, new Point(0, 0), new Point(0, size.Height));
            g.DrawLine(p, new Point(size.Width, 0), new Point(size.Width, size.Height));

            //顶部 banner
            g.FillRectangle(b, 0, 0, size.Width, topHeight);
            SolidBrush hb = new SolidBrush(Color.White);
            g.FillRectangle(b, 0, topHeight, size.Width, splitHeight);
            SolidBrush t = new SolidBrush(Color.Empty);
            g.FillRectangle(t, 0, topHeight, size.Width, splitHeight);
            //bottom banner 区域分割线
            g.FillRectangle(t, 0, size.Height - bottomHeight - splitHeight, size.Width, splitHeight);
            //bottom banner
            g.FillRectangle(b, 0, size.Height - bottomHeight, size.Width, bottomHeight);

            //画顶部banner
            SolidBrush bb = new SolidBrush(Color.Black);
            // The title font is half the banner height and is not shrunk, so a long title can run
            // past the banner edges.
            Font titleFont = new Font("微软雅黑", (int)(topHeight / 2f), FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF sf = g.MeasureString(s.Title, titleFont);
            // mobileSize (170 in the example) is the QR code side and also the height of the band
            // below the banner.
            int mobileSize = (int)(topHeight * 0.85);
            int cardTop = topHeight + splitHeight * 3 / 2;
            // The table is 90% of the width and centered: for a width of 1000, codeSize = 900 and
            // borderOffset = 50.
            int codeSize = size.Width - size.Width / 10;
            int borderOffset = (size.Width - codeSize) / 2;

            g.DrawString(s.Title, titleFont, hb, new PointF((size.Width - sf.Width) / 2f, (int)(topHeight / 10f)));
            Font mobileFont = new Font("微软雅黑", (topHeight / 5), FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF mobileSF = g.MeasureString(s.DispalyName + " " + s.MobileNo, mobileFont);
            g.DrawString(s.DispalyName + " " + s.MobileNo, mobileFont, hb, new PointF((size.Width - mobileSF.Width) / 2f, (int)(topHeight * 0.75)));

            //画底部二维码、户型、字体等
            int titleHeight2 = (int)(topHeight / 1.6);
            int titleTop = topHeight + topHeight / 6;
            //title大小
            Font titleFont2 = new Font("微软雅黑", titleHeight2, FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF sf2 = g.MeasureString(s.Title, titleFont2);



            // The table starts below the QR band. In the example, titleTop = 233 and borderTop =
            // 233 + 170 + 40 = 443, so borderHeight = 1400 - 443 - 100 - 50 = 807.
            int borderTop = titleTop + mobileSize + splitHeight + splitHeight;
            int borderHeight = size.Height - borderTop - bottomHeight - borderOffset;

            //画左右标题和信息标签

            DrawTextInfo(g, s, b, borderOffset, borderTop, codeSize, borderHeight, splitHeight, bb);

            // The QR band starts at 250 in the example. Passing topHeight as typeWidth makes the
            // type badge the same height as the banner.
            DrawCodePriceType(g, s, mobileSize, cardTop + splitHeight, size, b, topHeight, borderOffset, topHeight);

            // The logo title font is about 1/1.8 of the bottom banner height, and the title is
            // right-aligned against borderOffset.
            Font logoFont = new Font("微软雅黑", (int)((float)bottomHeight / 1.8), FontStyle.Regular, GraphicsUnit.Pixel);
            int logoTitleOffset = 0;
            SizeF logoTitle = g.MeasureString(s.LogoTitle, logoFont);
            if (s.LogoImage != null)
            {
                Image logoImage = s.LogoImage;
                // The logo is scaled to 78% of the bottom banner height, keeping its aspect ratio,
                // then capped at half the canvas width.
                int imageSize = bottomHeight - (int)((float)bottomHeight * 0.22);
                if (logoImage.Height != imageSize)
                    logoImage = logoImage.Scale(new Size((int)(logoImage.Width * (((float)imageSize) / logoImage.Height)), imageSize));
                int w = size.Width / 2;
                if (logoImage.Width > w)
                    logoImage = logoImage.Scale(new Size(w, (int)(logoImage.Height * ((float)w / logoImage.Width))));
                if (logoImage != null)
                {
                    // The logo is placed immediately to the left of the logo title and centered
                    // vertically in the bottom banner.
                    g.DrawImage(logoImage, size.Width - logoImage.Width - logoTitle.Width - borderOffset, size.Height - bottomHeight + (bottomHeight - logoImage.Height) / 2);
                    logoTitleOffset = logoImage.Width;
                }
            }
            g.DrawString(s.LogoTitle, logoFont, hb, new PointF(size.Width - logoTitle.Width - borderOffset + splitHeight, size.Height - bottomHeight + splitHeight / 2));

        }

        /// <summary>
        /// Draws the optional QR code at the left, the type badge at the right and the subtitle
        /// centered between them. All three share the band that starts at codeTop, whose height is
        /// the badge diameter.
        /// </summary>
        private static void DrawCodePriceType(Graphics g, PrintSetting s, int mapSize, int codeTop, Size size, SolidBrush b, int topHeight, int borderOffset, int typeWidth = 0)
        {
            if (s.DisplayConect)
            {
                var qrcodeImage = GetQRCodeImage(s, mapSize);
                g.DrawImage(qrcodeImage, borderOffset, codeTop);
            }

            // The badge diameter defaults to 1.3 times topHeight. A positive typeWidth overrides
            // it: Style4 passes 0.8 times topHeight and Style5 passes topHeight.
            int calTypeWidth = (int)((float)topHeight * 1.3);

            if (typeWidth > 0)
                calTypeWidth = typeWidth;

            DrawTypeEx(g, codeTop, calTypeWidth, size, b, s);

            // The subtitle starts at mapSize/1.4 px. It shrinks by a tenth per pass, at least 1
            // px, until it is narrower than 45% of the canvas width or reaches 1 px.
            int priceSize = (int)((float)mapSize / 1.4);
            Font priceFont = new Font("微软雅黑", priceSize, FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF priceSF = g.MeasureString(s.SubTitle, priceFont);

            if (priceSF.Width > size.Width * 0.45)
            {
                while (true)
                {
                    priceSize -= Math.Max(1, priceSize / 10);
                    priceFont = new Font("微软雅黑", priceSize, FontStyle.Bold, GraphicsUnit.Pixel);
                    priceSF = g.MeasureString(s.SubTitle, priceFont);
                    if (priceSF.Width < size.Width * 0.45 || priceSize <= 1)
                        break;
                }
            }
            // The subtitle is centered horizontally and centered vertically within the badge band.
            g.DrawString(s.SubTitle, priceFont, b, new PointF((size.Width - priceSF.Width) / 2f, (codeTop + (calTypeWidth - priceSF.Height) / 2f)));
        }
        #endregion

        #region 设计4
        /// <summary>
        /// Layout with a main-color frame around a white panel that has rounded top corners. The
        /// centered logo and logo title sit inside the panel's top area, then come the title, the
        /// info table, and a QR and badge band above a bottom banner that carries the contact line.
        /// </summary>
        private static void DrawStyle4(Graphics g, PrintSetting s, Size size)
        {
            int topHeight = 60;
            int bottomHeight = 0;
            // This style uses a taller banner: H/5 when horizontal and H/6 otherwise, so a
            // 1400-high portrait canvas gets 233.
            if (s.IsHorizontal)
            {
                topHeight = size.Height / 5;
            }
            else
            {
                topHeight = size.Height / 6;
            }
            bottomHeight = topHeight / 2;
            int splitHeight = topHeight / 10;


            //边框
            SolidBrush b = new SolidBrush(s.MainColor);
            Pen p = new Pen(b, splitHeight);

            g.DrawLine(p, new Point(0, 0), new Point(0, size.Height));
            g.DrawLine(p, new Point(size.Width, 0), new Point(size.Width, size.Height));

            //顶部 banner
            g.FillRectangle(b, 0, 0, size.Width, topHeight);
            // The white panel is inset by splitHeight on the left, right and top and reaches the
            // bottom edge. Only a splitHeight-wide frame of the banner color shows around it.
            Rectangle borderRect = new Rectangle(splitHeight, splitHeight, size.Width - splitHeight * 2, size.Height - splitHeight);
            GraphicsPath g3 = CreateRoundedRectanglePath(borderRect, splitHeight, true);
            SolidBrush hb = new SolidBrush(Color.White);
            g.FillPath(hb, g3);
            g.FillRectangle(b, 0, topHeight, size.Width, splitHeight);
            SolidBrush t = new SolidBrush(Color.Empty);
            g.FillRectangle(t, 0, topHeight, size.Width, splitHeight);
            //bottom banner 区域分割线
            g.FillRectangle(t, 0, size.Height - bottomHeight - splitHeight, size.Width, splitHeight);
            //bottom banner
            g.FillRectangle(b, 0, size.Height - bottomHeight, size.Width, bottomHeight);



            SolidBrush bb = new SolidBrush(Color.Black);
            //画顶部logo
            int imageWidth = 0;
            Font logoFont = new Font("微软雅黑", (int)((float)topHeight / 2.4), FontStyle.Regular, GraphicsUnit.Pixel);
            SizeF logoTitle = g.MeasureString(s.LogoTitle, logoFont);
            // The logo title shrinks in steps of a tenth until it is narrower than 60% of the
            // canvas width or reaches 1 px.
            if (logoTitle.Width > size.Width * 0.6)
            {
                int size2 = (int)((float)topHeight / 2.4);
                while (true)
                {
                    size2 -= Math.Max(1, size2 / 10);
                    logoFont = new Font("微软雅黑", size2, FontStyle.Regular, GraphicsUnit.Pixel);
                    logoTitle = g.MeasureString(s.LogoTitle, logoFont);
                    if (logoTitle.Width < size.Width * 0.6 || size2 <= 1)
                        break;
                }
            }
            if (s.LogoImage != null)
            {
                Image logoImage = s.LogoImage;
                int imageSize = topHeight - (int)((float)topHeight * 0.22);
                if (logoImage.Height != imageSize)
                    logoImage = logoImage.Scale(new Size((int)(logoImage.Width * (((float)imageSize) / logoImage.Height)), imageSize));
                int w = size.Width / 4;
                if (logoImage.Width > w)
                    logoImage = logoImage.Scale(new Size(w, (int)(logoImage.Height * ((float)w / logoImage.Width))));
                if (logoImage != null)
                {
                    // The logo and its title are centered as one group. The x position is half the
                    // width left over after both, and it then advances past the logo plus a gap.
                    imageWidth = (size.Width - logoImage.Width - (int)logoTitle.Width) / 2;
                    g.DrawImage(logoImage, imageWidth, (topHeight - logoImage.Height) / 2 + splitHeight);
                    imageWidth += logoImage.Width + splitHeight;
                }
            }
            else
            {
                imageWidth = (size.Width - (int)logoTitle.Width) / 2;
            }
            g.DrawString(s.LogoTitle, logoFont, b, new PointF(imageWidth, (int)((topHeight - logoTitle.Height) / 2 + splitHeight)));

            Font phoneFont = new Font("微软雅黑", bottomHeight - bottomHeight / 2, FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF phoneSize = g.MeasureString(s.DispalyName + " " + s.MobileNo, phoneFont);
            // The contact line uses half the bottom banner height as its font size, drawn in white
            // and centered in the bottom banner.
            g.DrawString(s.DispalyName + " " + s.MobileNo, phoneFont, hb, new PointF((size.Width - phoneSize.Width) / 2f, (size.Height - bottomHeight + bottomHeight / 6)));

            int titleHeight2 = (int)(topHeight / 1.6);
            int titleTop = topHeight + topHeight / 6;
            //title大小
            Font titleFont2 = new Font("微软雅黑", titleHeight2, FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF titleSize = g.MeasureString(s.Title, titleFont2);

            // DrawTitle may shrink the title, and it returns the measured size so the table can
            // start right below the title's real height.
            titleSize = DrawTitle(s, size, titleHeight2, titleSize, g, bb, titleTop);

            int borderTop = titleTop + (int)titleSize.Height;

            int codeSize = size.Width - size.Width / 10;
            int borderOffset = (size.Width - codeSize) / 2;


            // One topHeight is kept free under the table for the QR and badge band.
            int borderHeight = size.Height - borderTop - bottomHeight - borderOffset - topHeight;


            // Worked through algebraically, this comes out to exactly topHeight, so the QR code is
            // a topHeight-sized square.
            int mapSize = size.Height - borderTop - borderHeight - bottomHeight - borderOffset;
            // The band starts one and a half gaps below the table.
            int codeTop = borderTop + borderHeight + (int)(splitHeight * 1.5);

            DrawTextInfo(g, s, b, borderOffset, borderTop, codeSize, borderHeight, splitHeight, bb);

            DrawCodePriceType(g, s, mapSize, codeTop, size, b, topHeight, borderOffset, (int)(topHeight * 0.8));


        }

        /// <summary>
        /// Returns a square QR image mapSize pixels per side. A QRCode.jpg in the user folder wins
        /// when it exists and loads; otherwise a MECARD payload is encoded.
        /// </summary>
        private static Image GetQRCodeImage(PrintSetting s, int mapSize)
        {
            string qrcodePath = Path.Combine(CityManager.UserPath, "QRCode.jpg");
            Image codeImage = null;

            if (File.Exists(qrcodePath))
            {
                codeImage = ImageDeal.GetImageFromFile(qrcodePath);
                if (codeImage != null)
                    codeImage = codeImage.Scale(new Size(mapSize, mapSize));
            }
            if (codeImage == null)
            {
                QRCoder.QRCodeGenerator qrcode = new QRCoder.QRCodeGenerator();
                // The generated code encodes the display name, the mobile number twice, a note
                // with the Weixin value, and fixed empty fields. It uses error correction level M
                // at 4 pixels per module, and the result is scaled to mapSize.
                Bitmap image = new QRCoder.QRCode(qrcode.CreateQrCode(("MECARD:N:" + s.DispalyName + ";TEL:" + s.MobileNo + ";TEL:" + s.MobileNo
                    + ";NOTE:微信号" + s.Weixin + ";EMAIL;ORG;TIL;URL:;ADR;T:WPA;"), QRCoder.QRCodeGenerator.ECCLevel.M, true)).GetGraphic(4);
                codeImage = image.Scale(new Size(mapSize, mapSize));
            }
            return codeImage;
        }
        #endregion

        #region 设计3
        /// <summary>
        /// Layout with wave-shaped banners: a top banner whose lower edge is a Bezier curve, a
        /// white-to-main-color gradient ribbon along that curve, and a matching wave at the bottom.
        /// </summary>
        private static void DrawStyle3(Graphics g, PrintSetting s, Size size)
        {
            g.Clear(Color.White);
            int topHeight = 60;
            int bottomHeight = 0;
            if (s.IsHorizontal)
            {
                topHeight = size.Height / 6;
            }
            else
            {
                topHeight = size.Height / 7;
            }
            bottomHeight = topHeight / 2;
            int splitHeight = topHeight / 10;

            //顶部 banner
            SolidBrush b = new SolidBrush(s.MainColor);
            GraphicsPath gtop = new GraphicsPath();
            gtop.AddLine(0, 0, size.Width, 0);
            gtop.AddLine(size.Width, 0, size.Width, topHeight - splitHeight);
            // The curve runs from the right edge at topHeight - 2*splitHeight to the left edge at
            // topHeight + 2*splitHeight, so the banner is deeper on the left.
            gtop.AddBezier(size.Width, topHeight - (splitHeight * 2), (int)(size.Width * 0.8), topHeight - (splitHeight * 2), (int)(size.Width * 0.5), topHeight - (splitHeight * 3), 0, topHeight + splitHeight * 2);
            gtop.AddLine(0, topHeight + splitHeight, 0, 0);
            gtop.CloseFigure();
            g.FillPath(b, gtop);
            //bottom banner 区域分割线
            GraphicsPath pathSplit = new GraphicsPath();
            // The ribbon is closed between two Bezier curves that share their left end point. It
            // is thickest at the right edge, where the two curves sit 2*splitHeight apart.
            pathSplit.AddBezier(0, topHeight + (splitHeight * 2), (int)(size.Width * 0.5), topHeight - (int)(splitHeight * 2.8), (int)(size.Width * 0.8), topHeight - (int)(splitHeight * 1.6), size.Width, topHeight - splitHeight);
            pathSplit.AddLine(size.Width, topHeight - splitHeight, size.Width, topHeight + splitHeight);
            pathSplit.AddBezier(size.Width, topHeight + splitHeight, (int)(size.Width * 0.8), topHeight - (int)(splitHeight * 0.6), (int)(size.Width * 0.5), topHeight - (int)(splitHeight * 1.3), 0, topHeight + (splitHeight * 2));
            pathSplit.CloseFigure();

            LinearGradientBrush b2 = new LinearGradientBrush(new Point(0, 0), new Point(size.Width, 0), Color.White, s.MainColor);
            g.FillPath(b2, pathSplit);


            // The semi-transparent main color (alpha 100) is passed to DrawContent1 as the strip
            // brush, but nothing uses it there because isDrawBottom is false.
            SolidBrush hb = new SolidBrush(Color.FromArgb(100, s.MainColor.R, s.MainColor.G, s.MainColor.B));




            // The body is drawn before the bottom wave, so the wave paints over anything the table
            // draws in that area.
            DrawContent1(g, hb, b, size, s, topHeight, bottomHeight, splitHeight, false);
            //bottom banner
            GraphicsPath gbottom = new GraphicsPath();
            int bottomTop = size.Height - bottomHeight;
            // The wave starts 3*splitHeight below bottomTop at the left and rises to 2*splitHeight
            // above it at the right edge.
            gbottom.AddBezier(0, bottomTop + (splitHeight * 3), (int)(size.Width * 0.5), bottomTop + (int)(splitHeight * 3), (int)(size.Width * 0.8), bottomTop + (int)(splitHeight * 2), size.Width, bottomTop - (int)(splitHeight * 2));
            gbottom.AddLine(size.Width, bottomTop - (int)(splitHeight * 2), size.Width, size.Height);
            gbottom.AddLine(size.Width, size.Height, 0, size.Height);
            gbottom.AddLine(0, size.Height, 0, bottomTop + (splitHeight * 3));
            gbottom.CloseFigure();
            g.FillPath(b, gbottom);
            Font phoneFont = new Font("微软雅黑", (int)((float)bottomHeight - bottomHeight / 2), FontStyle.Bold, GraphicsUnit.Pixel);
            // The contact line is left-aligned at 3*splitHeight and starts one gap above
            // bottomTop.
            g.DrawString(s.DispalyName + " " + s.MobileNo, phoneFont, b, new PointF(splitHeight * 3, (int)(bottomTop - splitHeight)));
        }
        #endregion

        #region 设计2
        /// <summary>
        /// Layout like Style4's frame: a main-color banner, a white rounded-top panel inset by
        /// splitHeight, and a small downward triangle under the banner's center. The body comes
        /// from DrawContent1.
        /// </summary>
        private static void DrawStyle2(Graphics g, PrintSetting s, Size size)
        {
            int topHeight = 60;
            int bottomHeight = 0;
            if (s.IsHorizontal)
            {
                topHeight = size.Height / 6;
            }
            else
            {
                topHeight = size.Height / 7;
            }
            bottomHeight = topHeight / 2;
            int splitHeight = topHeight / 10;


            //边框
            SolidBrush b = new SolidBrush(s.MainColor);
            Pen p = new Pen(b, splitHeight);

            g.DrawLine(p, new Point(0, 0), new Point(0, size.Height));
            g.DrawLine(p, new Point(size.Width, 0), new Point(size.Width, size.Height));

            //顶部 banner
            g.FillRectangle(b, 0, 0, size.Width, topHeight);

            Rectangle g1 = new Rectangle(splitHeight, splitHeight, size.Width - splitHeight * 2, size.Height - splitHeight);
            GraphicsPath g3 = CreateRoundedRectanglePath(g1, splitHeight, true);
            SolidBrush bbb = new SolidBrush(Color.White);

            g.FillPath(bbb, g3);

            GraphicsPath gtop = new GraphicsPath();
            int len = size.Width / 2;
            // The triangle is 2*splitHeight wide at topHeight + splitHeight and points down to
            // topHeight + 2*splitHeight at the center.
            gtop.AddLine(len - splitHeight, topHeight + splitHeight, len + splitHeight, topHeight + splitHeight);
            gtop.AddLine(len + splitHeight, topHeight + splitHeight, len, topHeight + splitHeight * 2);
            gtop.AddLine(len, topHeight + splitHeight * 2, len - splitHeight, topHeight + splitHeight);
            gtop.CloseFigure();
            g.FillPath(b, gtop);

            //body
            g.FillRectangle(b, 0, topHeight, size.Width, splitHeight);
            SolidBrush t = new SolidBrush(Color.Empty);
            g.FillRectangle(t, 0, topHeight, size.Width, splitHeight);

            DrawContent1(g, t, b, size, s, topHeight, bottomHeight, splitHeight);
        }

        /// <summary>
        /// Shared body for Style1, Style2 and Style3. It draws the type badge, the logo and logo
        /// title in the banner, the centered title and subtitle with the QR code beside them, and
        /// the info table. It can also draw the bottom banner and contact line. The brush t is used
        /// only for the strip above the bottom banner.
        /// </summary>
        private static void DrawContent1(Graphics g, SolidBrush t, SolidBrush b, Size size, PrintSetting s, int topHeight, int bottomHeight, int splitHeight, bool isDrawBottom = true)
        {

            //bottom banner 区域分割线
            if (isDrawBottom)
            {
                g.FillRectangle(t, 0, size.Height - bottomHeight - splitHeight, size.Width, splitHeight);
                //bottom banner
                g.FillRectangle(b, 0, size.Height - bottomHeight, size.Width, bottomHeight);
            }

            // The badge is drawn first, so the logo, title and table that follow are painted over
            // it where they overlap.
            DrawType(g, topHeight, size, b, s);

            SolidBrush bbb = new SolidBrush(Color.White);
            SolidBrush bb = new SolidBrush(Color.Black);

            //画顶部logo
            int imageWidth = 0;
            int top = 0;
            // Style2 and Style4 have the white panel inset by splitHeight, so the table gets that
            // much extra height and the logo is shifted down by the same gap.
            if (s.Style == PrintStyle.Style2 || s.Style == PrintStyle.Style4)
                top = splitHeight;
            int w = size.Width / 4;

            //左侧logo
            int odffsetTop = 0;
            if (s.Style == PrintStyle.Style2)
                odffsetTop = splitHeight;
            // The logo is at most a quarter of the width wide. Its drawn width comes back through
            // the ref argument and moves the logo title to the right.
            DrawLogo(s, topHeight, w, size, odffsetTop, g, ref imageWidth);

            // The logo title is drawn in the main color on the white panel of Style2 and Style4,
            // and in white on the solid banner of the other styles.
            SolidBrush tC = (s.Style == PrintStyle.Style2 || s.Style == PrintStyle.Style4) ? b : bbb;

            Font logoFont = new Font("微软雅黑", (int)((float)topHeight / 2.4), FontStyle.Regular, GraphicsUnit.Pixel);
            SizeF logoTitle = g.MeasureString(s.LogoTitle, logoFont);
            // The logo title is limited to 40% of the canvas width, shrinking a tenth per pass
            // down to 1 px.
            if (logoTitle.Width > size.Width * 0.4)
            {
                int size2 = (int)((float)topHeight / 2.4);
                while (true)
                {
                    size2 -= Math.Max(1, size2 / 10);
                    logoFont = new Font("微软雅黑", size2, FontStyle.Regular, GraphicsUnit.Pixel);
                    logoTitle = g.MeasureString(s.LogoTitle, logoFont);
                    if (logoTitle.Width < size.Width * 0.4 || size2 <= 1)
                        break;
                }
            }

            // The logo title starts at Width/12 plus the logo width and is centered vertically in
            // the banner, shifted down by the panel inset when there is one.
            g.DrawString(s.LogoTitle, logoFont, tC, new PointF(size.Width / 12 + imageWidth, (int)((topHeight - logoTitle.Height) / 2 + odffsetTop)));

            //画中心title
            //top
            int titleSize = topHeight / 2;
            int titleTop = topHeight + topHeight / 3;
            //title大小
            Font titleFont = new Font("微软雅黑", titleSize, FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF sf = g.MeasureString(s.Title, titleFont);

            sf = DrawTitle(s, size, titleSize, sf, g, bb, titleTop);

            //画标题下方的副标题
            int priceTop = titleTop + (int)sf.Height;
            int priceSize = (int)((float)topHeight / 2.5);
            Font priceFont = new Font("微软雅黑", priceSize, FontStyle.Bold, GraphicsUnit.Pixel);
            SizeF priceSF = g.MeasureString(s.SubTitle, priceFont);
            g.DrawString(s.SubTitle, priceFont, b, new PointF((size.Width - priceSF.Width) / 2f, (priceTop)));

            //画border
            int borderTop = priceTop + priceSize + (int)priceSF.Height / 2;

            // The table reaches down to two gaps and a quarter subtitle height above the bottom
            // banner, plus the extra inset allowance.
            int borderHeight = size.Height - borderTop - bottomHeight - splitHeight * 2 - (int)priceSF.Height / 4 + top;
            int codeSize = size.Width - size.Width / 10;
            int crodOffset = (size.Width - codeSize) / 2;

            //画地图和二维码
            int mapSize = (int)Math.Min((size.Width - sf.Width) / 2f, (size.Width - priceSF.Width) / 2f) - crodOffset;
            mapSize = (int)Math.Min(sf.Height + priceSF.Height, mapSize);

            if (s.DisplayConect)
            {
                var qrcodeImage = GetQRCodeImage(s, mapSize);
                // The QR code is aligned with the table's left edge and the top of the title.
                g.DrawImage(qrcodeImage, crodOffset, titleTop);
            }
            //画左右标题和信息标签
            DrawTextInfo(g, s, b, crodOffset, borderTop, codeSize, borderHeight, splitHeight, bb);
            if (isDrawBottom)
            {

                Font phoneFont = new Font("微软雅黑", (int)((float)bottomHeight - bottomHeight / 2), FontStyle.Bold, GraphicsUnit.Pixel);
                SizeF phoneSize = g.MeasureString(s.DispalyName + " " + s.MobileNo, phoneFont);
                g.DrawString(s.DispalyName + " " + s.MobileNo, phoneFont, bbb, new PointF((size.Width - phoneSize.Width) / 2f, (size.Height - bottomHeight + bottomHeight / 6)));
            }
        }

        /// <summary>
        /// Draws the rounded info table, one row per entry in s.Values, with the label in the main
        /// color and the value in black. When s.Images has entries, those images are stacked in a
        /// column at the right and the table is narrowed to make room for them.
        /// </summary>
        private static void DrawTextInfo(Graphics g, PrintSetting s, SolidBrush b, int borderOffset, int borderTop, int borderWidth, int borderHeight, int splitHeight, SolidBrush bb)
        {

            int borderValueWidth;
            int offsetRight;
            int tw;
            int th;
            if (s.Images != null && s.Images.Count > 0)
            {
                // The image column takes a third of the width, or a fifth when horizontal. Its
                // left edge is moved three gaps right and it is made two gaps narrower.
                borderValueWidth = borderWidth / 3;
                if (s.IsHorizontal)
                    borderValueWidth = borderWidth / 5;

                offsetRight = borderOffset + borderWidth - borderValueWidth + splitHeight * 3;
                borderValueWidth = borderValueWidth - splitHeight * 2;
                int add = 0;
                // With more than one image, the gaps between them are subtracted first. Example:
                // borderHeight 600, splitHeight 20 and 3 images give (600 - 40)/3 = 186 px each.
                th = borderHeight / s.Images.Count;
                if (s.Images.Count > 1)
                    th = (int)((float)(borderHeight - (s.Images.Count - 1) * splitHeight) / s.Images.Count);

                foreach (var item in s.Images)
                {
                    // Each path is loaded and stretched to the column cell without keeping its
                    // aspect ratio. A file that fails to load leaves its cell empty but still uses
                    // up the slot.
                    Image image = ImageDeal.GetImageFromFile(item);
                    if (image != null)
                    {
                        image = image.Scale(new Size(borderValueWidth, th));

                        g.DrawImage(image, offsetRight, borderTop + add);
                    }
                    add += th + splitHeight;
                }
                borderWidth -= borderValueWidth;
            }

            var border = new Rectangle(borderOffset, borderTop, borderWidth, borderHeight);
            GraphicsPath g2 = CreateRoundedRectanglePath(border, splitHeight, false);
            g.DrawPath(new Pen(b, splitHeight / 2), g2);

            int top = borderTop + splitHeight;

            int titleHeightL = 0;
            int valueHeightL = 1;
            //双标签
            if (s.IsHorizontal)
                valueHeightL = 2;
            int sizeL = s.Values.Count;
            if (valueHeightL > 1)
            {
                if (sizeL % valueHeightL > 0)
                {
                    sizeL = sizeL / valueHeightL;
                    sizeL++;
                }
                else
                    sizeL = sizeL / valueHeightL;
            }


            // The row height divides the table height minus two gaps evenly between the rows.
            titleHeightL = (int)((float)(borderHeight - splitHeight * 2) / sizeL);
            int line = 0;
            int lineHeight = 1;
            Pen p = new Pen(b, lineHeight);

            // Labels and values start at two thirds of the row height. They share one font size so
            // each row stays aligned.
            int titleMHeight = titleHeightL - titleHeightL / 3;
            Font titleMFont = new Font("微软雅黑", titleMHeight, FontStyle.Bold, GraphicsUnit.Pixel);
            Font valueMFont = new Font("微软雅黑", titleMHeight, FontStyle.Regular, GraphicsUnit.Pixel);

            int titleMLeftWidth = borderOffset;
            int valueLeftWidth;
            int subItemMWHeight;



            // The label column width is measured from one fixed sample label, not from each key,
            // so keys wider than that sample run into their values.
            SizeF titleMSize = g.MeasureString("面积：", titleMFont);
            valueLeftWidth = titleMLeftWidth + (int)titleMSize.Width;

            string maxString = string.Empty;
            // The longest value is picked by character count, not by drawn width.
            foreach (var item in s.Values)
            {
                if (item.Value.Length > maxString.Length)
                    maxString = item.Value;
            }

            SizeF valueMTitle = g.MeasureString(maxString, valueMFont);


            // The fitting width is the table width minus a gap, divided by the number of columns
            // per row.
            int valueMaX = borderWidth - splitHeight;
            valueMaX /= valueHeightL;
            if (titleMSize.Width + valueMTitle.Width > valueMaX)
            {
                while (true)
                {
                    titleMHeight -= Math.Max(1, titleMHeight / 10);
                    valueMFont = new Font("微软雅黑", titleMHeight, FontStyle.Regular, GraphicsUnit.Pixel);
                    titleMFont = new Font("微软雅黑", titleMHeight, FontStyle.Bold, GraphicsUnit.Pixel);
                    titleMSize = g.MeasureString("面积：", titleMFont);
                    valueMTitle = g.MeasureString(maxString, valueMFont);
                    valueLeftWidth = titleMLeftWidth + (int)titleMSize.Width;
                    // The shrink loop stops when label plus longest value fit in the column or the
                    // font reaches 1 px. The value x position is recomputed on each pass.
                    if (titleMSize.Width + valueMTitle.Width < valueMaX || titleMHeight <= 1)
                        break;
                }
            }
            int itemCount = 0;
            subItemMWHeight = 0;
            foreach (var item in s.Values)
            {
                // A separator is drawn at the top of every row after the first, before that row's
                // text.
                if (line > 0 && line < s.Values.Count)
                {
                    g.DrawLine(p, new Point(borderOffset, top + line * titleHeightL), new Point(borderOffset + borderWidth, top + line * titleHeightL));
                }
                // Text is centered vertically in its row using the label height, and the value is
                // placed right after the measured label width.
                g.DrawString(item.Key + "：", titleMFont, b, new PointF(titleMLeftWidth + subItemMWHeight + splitHeight, top + line * titleHeightL + (titleHeightL - titleMSize.Height) / 2));
                g.DrawString(item.Value, valueMFont, bb, new PointF(valueLeftWidth + subItemMWHeight, top + line * titleHeightL + (titleHeightL - titleMSize.Height) / 2));
                itemCount++;
                // In single-column mode every entry ends a row. In two-column mode the first entry
                // sets the half-width shift for the second, and the second resets the shift and
                // moves to the next row.
                if (valueHeightL == 1 || (valueHeightL > 1 && (itemCount % 2 == 0)))
                {
                    itemCount = 0;
                    subItemMWHeight = 0;
                    line++;
                }
                else if (valueHeightL > 1 && itemCount == 1)
                {
                    subItemMWHeight = borderWidth / 2;
                }
            }
        }

        #endregion

        #region 设计1
        /// <summary>
        /// Simplest layout: a solid main-color banner, a semi-transparent strip of the same color
        /// under it, and the standard body with its bottom banner.
        /// </summary>
        private static void DrawStyle1(Graphics g, PrintSetting s, Size size)
        {
            int topHeight = 60;
            int bottomHeight = 0;
            if (s.IsHorizontal)
            {
                topHeight = size.Height / 6;
            }
            else
            {
                topHeight = size.Height / 7;
            }
            bottomHeight = topHeight / 2;
            int splitHeight = topHeight / 10;


            //顶部 banner
            SolidBrush b = new SolidBrush(s.MainColor);
            g.FillRectangle(b, 0, 0, size.Width, topHeight);
            SolidBrush hb = new SolidBrush(Color.FromArgb(100, s.MainColor.R, s.MainColor.G, s.MainColor.B));
            g.FillRectangle(hb, 0, topHeight, size.Width, splitHeight);
            //body
            DrawContent1(g, hb, b, size, s, topHeight, bottomHeight, splitHeight);
        }
        #endregion

        /// <summary>
        /// Draws s.Title centered at titleTop in the given brush. If the title is wider than
        /// Width/1.8, about 56% of the canvas, the font shrinks a tenth per pass, at least 1 px,
        /// until it fits or reaches 1 px. The last measured size is returned so callers can lay out
        /// below the title.
        /// </summary>
        private static SizeF DrawTitle(PrintSetting s, Size size, int titleHeight, SizeF sf, Graphics g, SolidBrush bb, int titleTop)
        {
            String title = s.Title;

            if (sf.Width > size.Width / 1.8)
            {
                int i = 0;
                while (true)
                {
                    titleHeight -= Math.Max(1, titleHeight / 10);
                    sf = g.MeasureString(title, new Font("微软雅黑", titleHeight, FontStyle.Bold, GraphicsUnit.Pixel));
                    if (sf.Width < size.Width / 1.8 || titleHeight <= 1)
                        break;
                }
            }

            g.DrawString(title, new Font("微软雅黑", titleHeight, FontStyle.Bold, GraphicsUnit.Pixel), bb, new PointF((size.Width - sf.Width) / 2f, titleTop));
            return sf;
        }

        /// <summary>
        /// Scales the logo to 78% of topHeight in height, keeping its aspect ratio, then caps it at
        /// maxWidth pixels wide. It draws the logo at Width/15, centered vertically in the banner
        /// plus topOffset, and reports its drawn width through the ref argument. Nothing is drawn
        /// and the ref value stays unchanged when there is no logo.
        /// </summary>
        private static void DrawLogo(PrintSetting s, int topHeight, int imageWidth, Size size, int topOffset, Graphics g, ref int logoTitleOffset)
        {
            if (s.LogoImage != null)
            {
                Image logoImage = s.LogoImage;
                int imageSize = topHeight - (int)((float)topHeight * 0.22);
                if (logoImage.Height != imageSize)
                    logoImage = logoImage.Scale(new Size((int)(logoImage.Width * (((float)imageSize) / logoImage.Height)), imageSize));
                if (logoImage.Width > imageWidth)
                    logoImage = logoImage.Scale(new Size(imageWidth, (int)(logoImage.Height * ((float)imageWidth / logoImage.Width))));
                if (logoImage != null)
                {
                    g.DrawImage(logoImage, size.Width / 15, (topHeight - logoImage.Height) / 2 + topOffset);
                    logoTitleOffset = logoImage.Width;
                }
            }
        }

        /// <summary>
        /// Builds a rectangle whose top corners are rounded with cornerRadius. When isTop is true
        /// the bottom corners stay square and the shape reaches the full rect.Bottom. When it is
        /// false all four corners are rounded.
        /// </summary>
        private static GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int cornerRadius, bool isTop)
        {
            GraphicsPath roundedRect = new GraphicsPath();
            roundedRect.AddArc(rect.X, rect.Y, cornerRadius * 2, cornerRadius * 2, 180, 90);
            roundedRect.AddLine(rect.X + cornerRadius, rect.Y, rect.Right - cornerRadius * 2, rect.Y);
            roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y, cornerRadius * 2, cornerRadius * 2, 270, 90);
            if (isTop)
            {
                roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height);
                roundedRect.AddLine(rect.Right, rect.Bottom, rect.X, rect.Bottom);
                roundedRect.AddLine(rect.X, rect.Bottom, rect.X, rect.Y);
            }
            else
            {
                roundedRect.AddLine(rect.Right, rect.Y + cornerRadius * 2, rect.Right, rect.Y + rect.Height - cornerRadius * 2);
                roundedRect.AddArc(rect.X + rect.Width - cornerRadius * 2, rect.Y + rect.Height - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 0, 90);
                roundedRect.AddLine(rect.Right - cornerRadius * 2, rect.Bottom, rect.X + cornerRadius * 2, rect.Bottom);
                roundedRect.AddArc(rect.X, rect.Bottom - cornerRadius * 2, cornerRadius * 2, cornerRadius * 2, 90, 90);
                roundedRect.AddLine(rect.X, rect.Bottom - cornerRadius * 2, rect.X, rect.Y + cornerRadius * 2);
            }

            roundedRect.CloseFigure();
            return roundedRect;
        }

        /// <summary>
        /// Places the type badge for DrawContent1: its top is topHeight/3 and its diameter is 1.3
        /// times topHeight, so for topHeight 200 it sits at y = 66 with a diameter of 260.
        /// </summary>
        private static void DrawType(Graphics g, int topHeight, Size size, SolidBrush mainColor, PrintSetting setting)
        {

            int wbTop = topHeight / 3;
            //画出圆圈和圆圈中的白圈
            int wbHeight = (int)((float)topHeight * 1.3);

            DrawTypeEx(g, wbTop, wbHeight, size, mainColor, setting);

        }

        /// <summary>
        /// Draws a right-aligned badge made of three concentric circles (white, main color, white)
        /// with setting.Type on top in the main color. The outer right edge sits Width/25 in from
        /// the canvas edge.
        /// </summary>
        private static void DrawTypeEx(Graphics g, int wbTop, int wbHeight, Size size, SolidBrush mainColor, PrintSetting setting)
        {
            SolidBrush wb = new SolidBrush(Color.White);

            int borderOffset = size.Width - size.Width / 25;
            int wbLeft = borderOffset - wbHeight;
            g.FillEllipse(wb, wbLeft, wbTop, wbHeight, wbHeight);

            // Each ring is about one eleventh of the diameter. For wbHeight 260: wHeight = 237,
            // wOffset = 11, wWhite = 214.
            int wHeight = wbHeight - wbHeight / 11;
            int wOffset = (wbHeight - wHeight) / 2;
            int wWhite = wHeight - wbHeight / 11;

            // When the ring margin is odd, both inner circles grow by one pixel. With a 23 px
            // margin the example becomes 238 and 215.
            if ((wbHeight - wHeight) % 2 > 0)
            {
                wHeight++; wWhite++;
            }

            g.FillEllipse(mainColor, wbLeft + wOffset, wbTop + wOffset, wHeight, wHeight);
            g.FillEllipse(wb, wbLeft + wOffset * 2, wbTop + wOffset * 2, wWhite, wWhite);
            // The text size is the inner white diameter minus four offsets, 215 - 44 = 171 in the
            // example, drawn from a fixed offset inside the circle rather than measured and
            // centered.
            g.DrawString(setting.Type, new Font("微软雅黑", wWhite - wOffset * 4, FontStyle.Bold, GraphicsUnit.Pixel), mainColor, new PointF(wbLeft + (int)((float)wOffset * 1.6), wbTop + (int)((float)wOffset * 1.2)));
        }
    }
}
