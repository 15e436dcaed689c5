using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using HouseClient;
using HouseCommon;

namespace HouseClientHelper
{
    /// <summary>
    /// 水印设置：用户的水印文件 water.xml（用户数据目录），没有时用程序目录下的 water.xml 模板；
    /// WaterTemplate 目录中的 xml 为可选的模板。DrawImage 把水印画到图片上，小于 400*300 的图片不加。
    /// </summary>
    public class WaterSetting
    {
        private static readonly object _sync = new object();
        private static WaterSetting _instance;
        private List<WaterItem> _mySetting;
        private Dictionary<string, string> _templates;

        public static WaterSetting Instance
        {
            get
            {
                lock (_sync)
                {
                    if (_instance == null)
                    {
                        _instance = new WaterSetting();
                        _instance.Reload();
                    }
                    return _instance;
                }
            }
        }

        /// <summary>用户的水印文件</summary>
        public string WaterPath
        {
            get { return Path.Combine(CityManager.UserPath, "water.xml"); }
        }

        /// <summary>程序带的水印模板（复位时复制为用户的水印文件）</summary>
        public string TempWaterPath
        {
            get { return Path.Combine(CityManager.CurrentPath, "water.xml"); }
        }

        /// <summary>模板名 → 模板文件</summary>
        public Dictionary<string, string> Templates
        {
            get { return _templates; }
        }

        /// <summary>当前的水印物件，按画的先后排列</summary>
        public List<WaterItem> MySetting
        {
            get { return _mySetting; }
        }

        /// <summary>
        /// 重新读取用户的水印文件（没有时读模板）和模板目录。
        /// </summary>
        public void Reload()
        {
            string path = File.Exists(WaterPath) ? WaterPath : TempWaterPath;
            _mySetting = Load(path);
            _templates = new Dictionary<string, string>();
            string folder = Path.Combine(CityManager.CurrentPath, "WaterTemplate");
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.xml"))
                {
                    _templates[Path.GetFileNameWithoutExtension(file)] = file;
                }
            }
        }

        private static List<WaterItem> Load(string path)
        {
            List<WaterItem> list = new List<WaterItem>();
            if (!File.Exists(path))
            {
                return list;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    XmlElement ele = node as XmlElement;
                    if (ele != null && ele.Name == "item")
                    {
                        list.Add(WaterItem.Create(ele));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Error("WaterSetting.Load " + path, ex);
            }
            return list;
        }

        public Image DrawImage(Image img)
        {
            return DrawImage(img, _mySetting);
        }

        /// <summary>
        /// 画好水印的新图；小于 400*300 的图片原样复制。
        /// </summary>
        public Image DrawImage(Image img, List<WaterItem> list)
        {
            Bitmap bmp = new Bitmap(img.Width, img.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawImage(img, 0, 0, img.Width, img.Height);
                if (img.Width >= WaterItem.BaseSize.Width && img.Height >= WaterItem.BaseSize.Height)
                {
                    foreach (WaterItem item in list)
                    {
                        item.Draw(g, bmp.Size);
                    }
                }
            }
            return bmp;
        }
    }
}
