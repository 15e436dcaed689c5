namespace HouseClientHelper
{
    /// <summary>
    /// 水印物件的种类：色块（可停靠在上下左右）、图片、文字。
    /// </summary>
    public enum WaterItemType
    {
        Background,
        Image,
        Text
    }
}
