namespace PridaRel.Entity.House
{
    /// <summary>
    /// 修改房源信息的结果
    /// </summary>
    public enum UpdateCompanyHouseDataResultEnum
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
        /// <summary>
        /// 服务器错误
        /// </summary>
        ServerError = 1,
        /// <summary>
        /// 已经存在小区，不能再添加
        /// </summary>
        Exist = 2,
        /// <summary>
        /// 超过最大房源数
        /// </summary>
        OverMaxHouseCount = 3,  
        /// <summary>
        /// 没有输入排除重复的字段(例如:楼号、单元、门牌、房东电话...)
        /// </summary>
        UnInputRepetitionExclusionField = 4,
    }
}
