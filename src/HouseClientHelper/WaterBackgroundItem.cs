using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace HouseClientHelper
{
    /// <summary>
    /// 色块：color 为 RRGGBB；停靠在上、下时宽度占满，停靠在左、右时高度占满；width 为 -1 也占满。
    /// </summary>
    public class WaterBackgroundItem : WaterItem
    {
        public DockStyle Dock = DockStyle.None;
        /// <summary>颜色 RRGGBB</summary>
        public string Color = "000000";

        public override WaterItemType Type
        {
            get { return WaterItemType.Background; }
        }

        public Color BackColor
        {
            get { return ParseColor(Color, System.Drawing.Color.Black); }
        }

        protected override void Load(XmlElement ele)
        {
            if (ele.HasAttribute("color"))
            {
                Color = ele.GetAttribute("color");
            }
            switch (ele.GetAttribute("dock"))
            {
                case "top": Dock = DockStyle.Top; break;
                case "bottom": Dock = DockStyle.Bottom; break;
                case "left": Dock = DockStyle.Left; break;
                case "right": Dock = DockStyle.Right; break;
                default: Dock = DockStyle.None; break;
            }
        }

        protected override void SaveTo(XmlElement ele)
        {
            ele.SetAttribute("color", Color);
            ele.SetAttribute("dock", Dock.ToString().ToLower());
        }

        public override int GetRedictWidth(Size size)
        {
            if (Width < 0 || Dock == DockStyle.Top || Dock == DockStyle.Bottom)
            {
                return size.Width;
            }
            return base.GetRedictWidth(size);
        }

        public override int GetRedictHeight(Size size)
        {
            if (Height < 0 || Dock == DockStyle.Left || Dock == DockStyle.Right)
            {
                return size.Height;
            }
            return base.GetRedictHeight(size);
        }

        public override int GetRedictLeft(Size size)
        {
            switch (Dock)
            {
                case DockStyle.Top:
                case DockStyle.Bottom:
                case DockStyle.Left:
                    return 0;
                case DockStyle.Right:
                    return size.Width - GetRedictWidth(size);
            }
            return base.GetRedictLeft(size);
        }

        public override int GetRedictTop(Size size)
        {
            switch (Dock)
            {
                case DockStyle.Top:
                case DockStyle.Left:
                case DockStyle.Right:
                    return 0;
                case DockStyle.Bottom:
                    return size.Height - GetRedictHeight(size);
            }
            return base.GetRedictTop(size);
        }

        public override void Draw(Graphics g, Size size)
        {
            using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(Alpha * 255 / 100, BackColor)))
            {
                g.FillRectangle(brush, GetRedictLeft(size), GetRedictTop(size), GetRedictWidth(size), GetRedictHeight(size));
            }
        }
    }
}
