namespace PridaRel.Entity.FollowUp
{
    /// <summary>
    /// 房源or客源
    /// </summary>
    public enum  FollowUpSourceTypeEnum
    {
        //房源
        House = 0,
        //客源
        Customer = 1,
    }
}
