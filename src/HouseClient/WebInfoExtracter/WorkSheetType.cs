namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 个人房源按物业类别查询：住宅、商业（商铺、厂房等）、办公（写字楼）。
    /// </summary>
    public enum WorkSheetType
    {
        住宅 = 0,
        商业 = 1,
        办公 = 2,
    }
}
