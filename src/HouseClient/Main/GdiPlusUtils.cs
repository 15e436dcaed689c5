using System;
using System.Drawing;
using System.IO;

namespace HouseClient
{
    public class GdiPlusUtils
    {
        /// <summary>
        /// 读图片文件（不占用文件）；文件不存在或不是图片时返回null
        /// </summary>
        public static Image SystemDrawingImage(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    return null;
                }
                return Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
            }
            catch (Exception ex)
            {
                LogManager.Error("GdiPlusUtils.SystemDrawingImage " + path, ex);
                return null;
            }
        }
    }
}
