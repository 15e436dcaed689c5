/*
 * Request and response shapes for a paged customer list query. The request carries paging, company
 * and user scope and optional filters such as names, phone, code, public/private status and paired
 * _B/_E numeric fields. The response returns the total record count, the page count and the rows
 * of the requested page.
 */
using Evsaria.House.Erp.Common.Entity.Customer;
using HouseClient;
using System.Collections.Generic;

namespace Evsaria.House.Erp.Common.PBArgs.Customer
{
    #region Req
    public class Customer_GetList_Req
    {
        public int PageSize;
        public int PageIndex;
        public int CompanyId;
        public int UserId;
        public int CustomerId;
        public HouseClient.WebInfoExtracter.SpiderType SpiderType;
        public string Wymc;
        public string AreaName;
        public string CustomerName;
        public string CustomerTel;
        public int Floor_B;
        public int Floor_E;
        public int Room_B;
        public int Room_E;
        public int Aear_B;
        public int Aear_E;
        public int Price_B;
        public int Price_E;
        /// <summary>
        /// Defaults to false, so callers must set it explicitly to restrict the query.
        /// </summary>
        public bool IsAttention = false;
        public PubPrivStatusEnum PubPrivStatus;
        public string CustomerCode;
    }
    #endregion

    #region Resp
    public class Customer_GetList_Resp
    {
        public int DataCount;
        public int PageCount;
        public List<CustomerInfo> DataList ;
       /// <summary>
       /// Starts with zero counts and an empty list, so a response with no rows still has a
       /// non-null DataList.
       /// </summary>
       public  Customer_GetList_Resp()
        {
            DataCount = 0;
            PageCount = 0;
            DataList = new List<CustomerInfo>();
        }
    }
    #endregion

}
