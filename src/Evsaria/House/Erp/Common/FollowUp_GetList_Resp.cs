/*
 * Carries one page of follow-up results, split into a house list and a customer list, plus the
 * total and page counts. It offers null-safe accessors over both lists.
 */
using Evsaria.House.Erp.Common.Entity.FollowUp;
using System.Collections.Generic;

namespace Evsaria.House.Erp.Common
{
    public class FollowUp_GetList_Resp
    {
        public List<FollowUpHouseInfo> FollowUpHouseList;
        public List<FollowUpCustomerInfo> FollowUpCustomerList;

        public int DataCount;
        public int PageCount;

        public List<FollowUpHouseInfo> GetFollowUpHouseList()
        {
            // Returns a new empty list when the field is null; items added to that list are not
            // stored back into the field.
            return FollowUpHouseList == null ? new List<FollowUpHouseInfo>() : FollowUpHouseList;
        }
        public List<FollowUpCustomerInfo> GetFollowUpCustomerList()
        {
            return FollowUpCustomerList == null ? new List<FollowUpCustomerInfo>() : FollowUpCustomerList;
        }
        /// <summary>
        /// Merges the follow-up records of both lists into a new list, houses first. A null list is
        /// skipped, so if both are null the result is empty.
        /// </summary>
        public List<FollowUpInfo> GetFollowList()
        {
            List<FollowUpInfo> list = new List<FollowUpInfo>();
            if (FollowUpHouseList != null)
            {
                foreach (FollowUpHouseInfo item in FollowUpHouseList)
                {
                    list.Add(item.FollowUpInfo);
                }
            }
            if (FollowUpCustomerList != null)
            {
                foreach (FollowUpCustomerInfo item in FollowUpCustomerList)
                {
                    list.Add(item.FollowUpInfo);
                }
            }
            return list;
        }
    }
}
