/*
 * Holds the paging values and filters for requesting a follow-up list: company, store, house,
 * customer, follow-up user, time range, type, area and source type.
 */
using Evsaria.House.Erp.Common.Entity.FollowUp;
using System;

namespace Evsaria.House.Erp.Common
{
    public class FollowUp_GetList_Req
    {
        public int PageSize;

        public int PageIndex;

        public int CompanyId;
            public int StoreId;
        public int HouseId;

        public int CustomerId;

        public int FollowUpUserId;

        public DateTime FollowUpTimeBegin;

        public DateTime FollowUpTimeEnd;

        public string Type;

        public string AreaName;

        public FollowUpSourceTypeEnum SourceType;

        public bool IsGetSourceData;
    }
}
