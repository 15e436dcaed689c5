namespace Evsaria.House.Erp.Rented
{
    /// <summary>
    /// 房源租赁的配置项
    /// </summary>
    public class RentedConfig
    {

        /// <summary>
        /// 租赁项的最大数量
        /// </summary>
        static public int RentedItemMaxCount = 20;

    }
}
