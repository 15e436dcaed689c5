namespace PridaRel.Entity.House
{
    /// <summary>
    /// 公私盘
    /// </summary>
    public enum PubPrivStatusEnum
    {
        /// <summary>
        /// Private is 0, so a new listing defaults to private.
        /// </summary>
        Private = 0,  //私有
        Public = 1,  //公有
    }
}
