using System.Drawing;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 下载房源图片（58、安居客的图片服务器要求带房源页作为来源页）。
    /// </summary>
    public static class DravoBexDownloadImage
    {
        /// <summary>
        /// 以房源页（data.CurrentUrl）为来源页下载 img.Image，失败时为 null。
        /// </summary>
        public static Image DownloadImageData58(HouseData data, HouseImage img)
        {
            if (img == null || string.IsNullOrEmpty(img.Image))
            {
                return null;
            }
            HousePostData postData = new HousePostData(new HttpClient());
            postData.IsSleep = false;
            return postData.GetImage(img.Image, data != null ? data.CurrentUrl : null);
        }
    }
}
