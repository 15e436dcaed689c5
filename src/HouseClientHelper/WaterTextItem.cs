using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using HouseClient;

namespace HouseClientHelper
{
    /// <summary>
    /// 文字物件：text 中的 [电话]、[联系人]、[门店] 换成当前用户的资料；color 为 RRGGBB，font、fontsize、style 为字体。
    /// 宽高由文字和字体决定。
    /// </summary>
    public class WaterTextItem : WaterItem
    {
        public string Text = string.Empty;
        /// <summary>颜色 RRGGBB</summary>
        public string Color = "FFFFFF";
        public string Font = "SimSun";
        public float FontSize = 12f;
        public FontStyle Style = FontStyle.Regular;

        public override WaterItemType Type
        {
            get { return WaterItemType.Text; }
        }

        public Color TextColor
        {
            get { return ParseColor(Color, System.Drawing.Color.White); }
        }

        protected override void Load(XmlElement ele)
        {
            Text = ele.GetAttribute("text");
            if (HouseGlobal.CurrentUser != null)
            {
                Text = Text.Replace("[电话]", HouseGlobal.CurrentUser.MobileNO ?? string.Empty)
                    .Replace("[联系人]", HouseGlobal.CurrentUser.DisplayName ?? string.Empty)
                    .Replace("[门店]", HouseGlobal.CurrentUser.StoreName ?? string.Empty);
            }
            if (ele.HasAttribute("color"))
            {
                Color = ele.GetAttribute("color");
            }
            if (ele.HasAttribute("font"))
            {
                Font = ele.GetAttribute("font");
            }
            float size;
            if (float.TryParse(ele.GetAttribute("fontsize"), out size) && size > 0)
            {
                FontSize = size;
            }
            Style = (FontStyle)GetInt(ele, "style", 0);
            Measure();
        }

        protected override void SaveTo(XmlElement ele)
        {
            Measure();
            ele.SetAttribute("text", Text);
            ele.SetAttribute("color", Color);
            ele.SetAttribute("font", Font);
            ele.SetAttribute("fontsize", FontSize.ToString());
            ele.SetAttribute("style", ((int)Style).ToString());
        }

        private void Measure()
        {
            using (Font f = new Font(Font, FontSize, Style))
            {
                Size s = TextRenderer.MeasureText(Text, f);
                Width = s.Width;
                Height = s.Height;
            }
        }

        public override void Draw(Graphics g, Size size)
        {
            float scale = (float)size.Width / BaseSize.Width;
            using (Font f = new Font(Font, FontSize * scale, Style))
            using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(Alpha * 255 / 100, TextColor)))
            {
                g.DrawString(Text, f, brush, GetRedictLeft(size), GetRedictTop(size));
            }
        }
    }
}
