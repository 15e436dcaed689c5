using System.Drawing;
using HouseClient;

namespace HouseCommon
{
    /// <summary>
    /// 程序的图片资源（资源文件随程序发布；没有时为空白图片）。
    /// </summary>
    public static class HouseResource
    {
        /// <summary>58同城的标志，用于在图片上找到网站水印</summary>
        public static Bitmap tc58
        {
            get { return new Bitmap(ResourceManager.GetImage("Images.tc58.png")); }
        }
    }
}
