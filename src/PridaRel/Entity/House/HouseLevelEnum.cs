namespace PridaRel.Entity.House
{
    /// <summary>
    /// 房源等级
    /// </summary>
    public enum HouseLevelEnum
    {
        /// <summary>
        /// Values run 0 to 2; the trailing comments give the display meaning.
        /// </summary>
        Ordinary = 0,   //普通
        HighGrade = 1,  //高级
        Hurry = 2,      //急
    }
}
