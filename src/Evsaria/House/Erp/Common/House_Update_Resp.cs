/*
 * Response for a house update that holds a result code, the house data and RepeatList. The
 * constructor starts RepeatList as an empty list, so a new instance has no null list.
 */
using System.Collections.Generic;
using ProtoBuf;
using Evsaria.House.Erp.Common.Entity;


namespace Evsaria.House.Erp.Common
{
    public class House_Update_Resp
    {
        public ErpCodeEnum Result;
        public CompanyHouseData HouseData;
        public List<string> RepeatList;

        public House_Update_Resp()
        {
            this.RepeatList = new List<string>();
        }
    }
}
