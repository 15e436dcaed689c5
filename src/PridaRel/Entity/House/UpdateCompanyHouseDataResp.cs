/*
 * A protobuf reply to a house data update, carrying the result, the record and RepeatList as
 * fields 1 to 3.
 */
namespace PridaRel.Entity.House
{
    using ProtoBuf;
    using System.Collections.Generic;

    [ProtoContract]
    public class UpdateCompanyHouseDataResp
    {
        [ProtoMember(1)]
        public UpdateCompanyHouseDataResultEnum Result;
        [ProtoMember(2)]
        public CompanyHouseData CompanyHouseData;
        [ProtoMember(3)]
        public List<string> RepeatList;

        /// <summary>
        /// RepeatList starts empty, so a message with no field 3 entries leaves an empty list
        /// rather than null.
        /// </summary>
        public UpdateCompanyHouseDataResp()
        {
            this.RepeatList = new List<string>();
        }
    }
}
