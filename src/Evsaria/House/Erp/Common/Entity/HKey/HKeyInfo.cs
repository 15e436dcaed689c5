using System;
using HouseClient.WebInfoExtracter;
using Partner.Common;

namespace Evsaria.House.Erp.Common.Entity.HKey
{
	/// <summary>
	/// 钥匙
	/// </summary>
	public class HKeyInfo
	{
		/// <summary>
		/// 公司Id
		/// </summary>
		public int CompanyId; 
		
		/// <summary>
		/// 房屋Id
		/// </summary>
		public int HouseId; 
		
		/// <summary>
		/// 钥匙Id
		/// </summary>
		public int HKeyId; 
		
		/// <summary>
		/// 钥匙数
		/// </summary>
		public int HKeyCount; 
		
		/// <summary>
		/// 已入库数量
		/// </summary>
		public int HKeyInStoreCount; 
		
		/// <summary>
		/// 钥匙编码
		/// </summary>
		public string HKeyCode; 
		
		/// <summary>
		/// 钥匙状态
		/// </summary>
		public HKeyStateEnum HKeyState; 
		
		/// <summary>
		/// 领用门店
		/// </summary>
		public int ReceiveStoreId; 
		
		/// <summary>
		/// 领用人
		/// </summary>
		public int ReceiveUserId; 
		
		/// <summary>
		/// 领用时间
		/// </summary>
		public DateTime ReceiveTime; 
		
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark; 
		
		/// <summary>
		/// 录入人
		/// </summary>
		public int AddUserId; 
		
		/// <summary>
		/// 录入时间
		/// </summary>
		public DateTime AddTime;

        /// <summary>
        /// 对应的房屋信息
        /// 仅用于UI输出
        /// </summary>
        public string HouseInfo;

        /// <summary>
        /// 生成类编号
        /// </summary>
        public string SysNO
        {
            // Derived from HKeyId on every read and never stored, so it always follows the current
            // id.
            get
            {
                return CreateSysNO(HKeyId);
            }
        }

        /// <summary>
        /// 生成Sys编码
        /// </summary>
        /// <param name="hkeyId"></param>
        /// <returns></returns>
        public static string CreateSysNO(int hkeyId)
        {
            // For example, id 42 gives "HK000042". Longer ids are not cut, so 1234567 gives
            // "HK1234567".
            string HKeyPrefix = "HK";
            return HKeyPrefix + hkeyId.ToString().PadLeft(6, '0');
        }   
        /// <summary>
        /// 类型转换
        /// </summary>
        /// <param name="sysNO"></param>
        /// <returns></returns>
        public static int ConvertToHKeyId(string sysNO)
        {
            // This reverses CreateSysNO, so "HK000042" gives 42. Without "HK", the result is -1.
            // Every "HK" is removed, and if anything other than a number remains, int.Parse
            // throws.
            if (sysNO.ContainsString("HK"))
            {
                return int.Parse(sysNO.Replace("HK", ""));
            }
            return -1;
        }

		/// <summary>
		/// 通用方法将SqlDataReader转成HKeyInfo
		/// </summary>

		public static HKeyInfo Create(DataReaderSimple dr)
		{
		    // HouseInfo is not read here. It stays null until the UI fills it.
		    return  new HKeyInfo{
			CompanyId=dr["CompanyId"].To<int>(),
			HouseId=dr["HouseId"].To<int>(),
			HKeyId=dr["HKeyId"].To<int>(),
			HKeyCount=dr["HKeyCount"].To<int>(),
			HKeyInStoreCount=dr["HKeyInStoreCount"].To<int>(),
			HKeyCode=dr["HKeyCode"].To<string>(),
			HKeyState=dr["HKeyState"].To<HKeyStateEnum>(),
			ReceiveStoreId=dr["ReceiveStoreId"].To<int>(),
			ReceiveUserId=dr["ReceiveUserId"].To<int>(),
			ReceiveTime=dr["ReceiveTime"].To<DateTime>(),
			Remark=dr["Remark"].To<string>(),
			AddUserId=dr["AddUserId"].To<int>(),
			AddTime=dr["AddTime"].To<DateTime>(),
		    };
		}
	}
}
