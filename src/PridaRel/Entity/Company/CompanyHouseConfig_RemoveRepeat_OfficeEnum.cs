namespace PridaRel.Entity.Company
{ 
    /// <summary>
    /// 公司的自定义写字楼的字段,房屋去除重复,依据的字段
    /// </summary>
    public enum CompanyHouseConfig_RemoveRepeat_OfficeEnum
    {
        /// 小区
        AreaName = 0,
        // 楼号 
        Building = 1,
        /// 房东电话
        TcTel = 2,
    }
}
