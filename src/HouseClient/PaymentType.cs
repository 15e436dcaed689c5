namespace HouseClient
{
    /// <summary>
    /// 租金付款方式。
    /// </summary>
    public enum PaymentType
    {
        /// <summary>押几付几</summary>
        Deposit = 0,
        /// <summary>面议</summary>
        Negotiable = 1,
    }
}
