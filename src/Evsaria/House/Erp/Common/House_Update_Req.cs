/*
 * Plain request holding the company house data to update; it has no protobuf attributes.
 */
using ProtoBuf;
using Evsaria.House.Erp.Common.Entity;


namespace Evsaria.House.Erp.Common
{
    public class House_Update_Req
    {
        public CompanyHouseData HouseData;
    }
}
