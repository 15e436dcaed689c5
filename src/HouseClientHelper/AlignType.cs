namespace HouseClientHelper
{
    /// <summary>
    /// 水印物件在图片上的对齐方式；None 按物件的左、上位置（随图片大小等比）放置。
    /// </summary>
    public enum AlignType
    {
        None = 0,
        Left_Top,
        Right_Top,
        Left_Bottom,
        Right_Bottom,
        Center,
        Horizontal_Center,
        Vertical_Center
    }
}
