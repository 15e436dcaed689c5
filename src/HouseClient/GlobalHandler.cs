/*
 * Declares watermark placement enums: text marks allow two corners, while image marks allow four.
 */
using HouseClient;

namespace HouseClient
{
    /// <summary>
    /// 字符串水印位置
    /// </summary>
    public enum StringPosition
    {
        TopLeft,
        BottomLeft,
    }

    /// <summary>
    /// 图片水印位置
    /// </summary>
    public enum ImagePosition
    {
        TopLeft,
        BottomLeft,
        BottomRight,
        TopRigth
    }
}
