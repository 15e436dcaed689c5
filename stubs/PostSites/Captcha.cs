// The site stand-in's captcha: four random digits drawn on a small picture. The code is printed on
// the console ("captcha HOST SID CODE"), as a person would read it off the picture.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace PostSites
{
    public static class Captcha
    {
        private static readonly Random Random = new Random();

        /// <summary>
        /// A new code for the session, as a PNG picture.
        /// </summary>
        public static byte[] Next(Exchange exchange)
        {
            string code;
            lock (Random)
            {
                code = Random.Next(1000, 10000).ToString();
            }
            exchange.Session.Captcha = code;
            Console.WriteLine("captcha " + exchange.Host + " " + exchange.Session.Id + " " + code);
            using (Bitmap bitmap = new Bitmap(80, 30))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14f, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                lock (Random)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        g.DrawLine(Pens.LightGray, Random.Next(80), Random.Next(30), Random.Next(80), Random.Next(30));
                    }
                }
                g.DrawString(code, font, Brushes.DarkBlue, 8f, 3f);
                bitmap.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Whether code answers the session's captcha; a captcha is good for one try.
        /// </summary>
        public static bool Check(Exchange exchange, string code)
        {
            string expected = exchange.Session.Captcha;
            exchange.Session.Captcha = null;
            return expected != null && string.Equals(expected, (code ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
