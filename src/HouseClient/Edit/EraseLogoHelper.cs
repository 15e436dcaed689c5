using System.Drawing;

namespace HouseClient
{
    /// <summary>
    /// 去掉采集图片、视频上来源网站的标志。各网站标志的位置和图样不在程序中，
    /// 所以没有可认出的标志：Erase 不改图片，标志图样为与画面同大的透明图。
    /// </summary>
    public class EraseLogoHelper
    {
        /// <summary>
        /// 认出 siteName 的标志时去掉并由 outImg 交回新图，返回 true；认不出时返回 false，outImg 为 null。
        /// </summary>
        public static bool Erase(Image img, string siteName, out Image outImg, string url, bool isPersonalHouse, string imageUrl, int dataType)
        {
            outImg = null;
            return false;
        }

        /// <summary>
        /// 视频画面（width*height）上标志的图样。
        /// </summary>
        public static Bitmap GetBitmapByVFangRed(int width, int height)
        {
            return new Bitmap(width, height);
        }

        /// <summary>
        /// 视频第 index 帧（width*height）上标志的图样。
        /// </summary>
        public static Bitmap GetBitmapBy3200(int width, int height, int index)
        {
            return new Bitmap(width, height);
        }
    }
}
