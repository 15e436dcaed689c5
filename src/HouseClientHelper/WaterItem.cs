using System;
using System.Drawing;
using System.Xml;

namespace HouseClientHelper
{
    /// <summary>
    /// 一个水印物件，存为水印文件中的一个 item 元素（type、left、top、width、height、align、alpha、readonly …）。
    /// 位置和大小以 400*300 的设计区为准，画到别的大小的图片上时等比换算；有对齐方式时贴到对应的边角。
    /// </summary>
    public abstract class WaterItem
    {
        /// <summary>设计区（水印设置窗口的样图）的大小</summary>
        public static readonly Size BaseSize = new Size(400, 300);
        private const int Margin = 5;

        public int Left;
        public int Top;
        public int Width;
        public int Height;
        public AlignType Align;
        /// <summary>不透明度 1-100</summary>
        public int Alpha = 100;
        /// <summary>锁定的物件（如联系电话）不能删除、不能改字</summary>
        public bool IsReadOnly;
        /// <summary>保存时写入的元素</summary>
        public XmlElement Ele;

        public abstract WaterItemType Type { get; }

        /// <summary>
        /// 由 item 元素建一个物件，type 为 background、image 或 text。
        /// </summary>
        public static WaterItem Create(XmlElement ele)
        {
            WaterItem item;
            switch (ele.GetAttribute("type"))
            {
                case "background":
                    item = new WaterBackgroundItem();
                    break;
                case "image":
                    item = new WaterImageItem();
                    break;
                default:
                    item = new WaterTextItem();
                    break;
            }
            item.Left = GetInt(ele, "left", 0);
            item.Top = GetInt(ele, "top", 0);
            item.Width = GetInt(ele, "width", 0);
            item.Height = GetInt(ele, "height", 0);
            item.Alpha = GetInt(ele, "alpha", 100);
            item.IsReadOnly = ele.GetAttribute("readonly") == "1";
            item.Align = AlignType.None;
            foreach (AlignType a in Enum.GetValues(typeof(AlignType)))
            {
                if (string.Equals(a.ToString(), ele.GetAttribute("align"), StringComparison.OrdinalIgnoreCase))
                {
                    item.Align = a;
                }
            }
            item.Load(ele);
            return item;
        }

        protected static int GetInt(XmlElement ele, string name, int def)
        {
            int v;
            return int.TryParse(ele.GetAttribute(name), out v) ? v : def;
        }

        protected static Color ParseColor(string hex, Color def)
        {
            int v;
            if (!string.IsNullOrEmpty(hex) && int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out v))
            {
                return Color.FromArgb(255, Color.FromArgb(v));
            }
            return def;
        }

        protected abstract void Load(XmlElement ele);

        protected abstract void SaveTo(XmlElement ele);

        /// <summary>
        /// 把当前值写回 Ele。
        /// </summary>
        public void Save()
        {
            WriteAttributes(Ele);
        }

        private void WriteAttributes(XmlElement ele)
        {
            ele.SetAttribute("type", Type == WaterItemType.Background ? "background" : Type == WaterItemType.Image ? "image" : "text");
            ele.SetAttribute("left", Left.ToString());
            ele.SetAttribute("top", Top.ToString());
            ele.SetAttribute("width", Width.ToString());
            ele.SetAttribute("height", Height.ToString());
            ele.SetAttribute("align", Align.ToString().ToLower());
            ele.SetAttribute("alpha", Alpha.ToString());
            if (IsReadOnly)
            {
                ele.SetAttribute("readonly", "1");
            }
            else
            {
                ele.RemoveAttribute("readonly");
            }
            SaveTo(ele);
        }

        /// <summary>
        /// 写成一个 item 元素（上传到服务器时用）。
        /// </summary>
        public void Serialization(XmlWriter writer)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement ele = doc.CreateElement("item");
            WriteAttributes(ele);
            ele.WriteTo(writer);
        }

        public virtual int GetRedictWidth(Size size)
        {
            return Width * size.Width / BaseSize.Width;
        }

        public virtual int GetRedictHeight(Size size)
        {
            return Height * size.Height / BaseSize.Height;
        }

        public virtual int GetRedictLeft(Size size)
        {
            int w = GetRedictWidth(size);
            switch (Align)
            {
                case AlignType.Left_Top:
                case AlignType.Left_Bottom:
                    return Margin;
                case AlignType.Right_Top:
                case AlignType.Right_Bottom:
                    return size.Width - w - Margin;
                case AlignType.Center:
                case AlignType.Horizontal_Center:
                    return (size.Width - w) / 2;
                default:
                    return Left * size.Width / BaseSize.Width;
            }
        }

        public virtual int GetRedictTop(Size size)
        {
            int h = GetRedictHeight(size);
            switch (Align)
            {
                case AlignType.Left_Top:
                case AlignType.Right_Top:
                    return Margin;
                case AlignType.Left_Bottom:
                case AlignType.Right_Bottom:
                    return size.Height - h - Margin;
                case AlignType.Center:
                case AlignType.Vertical_Center:
                    return (size.Height - h) / 2;
                default:
                    return Top * size.Height / BaseSize.Height;
            }
        }

        /// <summary>
        /// 按 Alpha 画到大小为 size 的图片上。
        /// </summary>
        public abstract void Draw(Graphics g, Size size);
    }
}
