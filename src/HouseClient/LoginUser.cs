using System;
using HouseCommon;

namespace HouseClient
{
    /// <summary>
    /// 登录用户：登录服务返回的当前用户资料
    /// </summary>
    public class LoginUser
    {
        public int UserId;
        public string UserName;
        public string Password;
        public string DisplayName;
        public string MobileNO;
        public string City;
        public string CityArea;
        public string StoreName;
        public string CompanyName;
        public bool IsCompanyUser;
        public HouseSaveMode SaveModel;
        public DateTime RegisterTime;
        /// <summary>
        /// VIP到期日
        /// </summary>
        public DateTime PostVipDate;
        /// <summary>
        /// 服务到期日
        /// </summary>
        public DateTime ServiceEndDate;
        public int ServerId;
        public DateTime RentedVersion;
    }
}
