/*
 * A request wrapper that carries one company house record for an update.
 */
namespace PridaRel.Entity.House
{
    using Evsaria.House.Erp.Common;

    public class House_Update_Req
    {
        public CompanyHouseData HouseData;
    }
}
