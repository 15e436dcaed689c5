namespace PridaRel.Entity.House
{
    /// <summary>
    /// 委托类型
    /// </summary>
    public enum DelegationTypeEnum
    {
        /// <summary>
        /// 独家
        /// </summary>
        Exclusive = 0,
    }
}
