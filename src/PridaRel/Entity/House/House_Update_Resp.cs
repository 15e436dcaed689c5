/*
 * The result of a house update: a result code, the house record that came back, and a string list
 * named RepeatList.
 */
namespace PridaRel.Entity.House
{
    using Evsaria.House.Erp.Common;
    using System.Collections.Generic;
    using PridaRel.Common;

    public class House_Update_Resp
    {
        public PridaRel.Common.ErpCodeEnum Result;
        public CompanyHouseData HouseData;
        public List<string> RepeatList;

        /// <summary>
        /// RepeatList starts empty, so callers can enumerate it without checking for null.
        /// </summary>
        public House_Update_Resp()
        {
            this.RepeatList = new List<string>();
        }
    }
}
