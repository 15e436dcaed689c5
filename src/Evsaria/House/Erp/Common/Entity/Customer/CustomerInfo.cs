/*
 * Builds a customer record from one database row, together with two nested parts: the customer's
 * purchase requirements and their follow-up statistics. Create reads the customer's own columns
 * first. It then passes the same row to CustomerRequire.Create and CustomerStatistics.Create,
 * which read the columns prefixed "Req_" and "St_". Multi-valued fields (pay types, wanted house
 * subtypes) are stored as comma-separated integer strings. ParseList splits them, and each piece
 * is cast to its enum. CreateSysNO turns the numeric customer ID into the displayed customer
 * number.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Partner.Common;
using HouseClient;

namespace Evsaria.House.Erp.Common.Entity.Customer
{
    /// <summary>
    /// 客户信息
    /// </summary>
    public class CustomerInfo
    {

        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyId;

        /// <summary>
        /// 客户ID
        /// </summary>
        public int CustomerId;

        /// <summary>
        /// 门店ID
        /// </summary>
        public int StoreId;

        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserId;

        /// <summary>
        /// 创建人ID
        /// </summary>
        public int CreateUserId;

        /// <summary>
        /// 客户编号
        /// </summary>
        public string CustomerCode;

        /// <summary>
        /// 客源网源
        /// </summary>
        public HouseClient.WebInfoExtracter.SpiderType SpiderType;

        /// <summary>
        /// 公开私有状态
        /// </summary>
        public PubPrivStatusEnum PubPrivStatus;

        /// <summary>
        /// 客户来源
        /// </summary>
        public SourceEnum Source;

        /// <summary>
        /// 重要级别
        /// </summary>
        public CustomerLevelEnum Level;

        /// <summary>
        /// 客户状态
        /// </summary>
        public CustomerStatusEnum Status;

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName;

        /// <summary>
        /// 客户电话
        /// </summary>
        public string CustomerTel;


        /// <summary>
        /// 性别
        /// </summary>
        public bool Sex;

        /// <summary>
        /// 意向
        /// </summary>
        public CustomerGoalEnum Goal;

        /// <summary>
        /// 付款方式
        /// 通过split查看 CustomerPayTypeEnum
        /// </summary>
        public string PayType;

        /// <summary>
        /// 客户备忘
        /// </summary>
        public string Remark;

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime;

        /// <summary>
        ///求购要联
        /// </summary>
        public CustomerRequire Require;

        /// <summary>
        /// 统计
        /// </summary>
        public CustomerStatistics Statistics;

        /// <summary>
        /// Creates both nested parts up front, so a new instance has non-null Require and
        /// Statistics even when it is not loaded from a row.
        /// </summary>
        public CustomerInfo()
        {
            this.Require = new CustomerRequire();
            this.Statistics = new CustomerStatistics();
        }

        public string GetSysNO()
        {
            // The number comes only from CustomerId; CustomerCode plays no part in it.
            return CreateSysNO(this.CustomerId);
        }
        public string GetSimpleInfo1()
        {
            // For CustomerId 42 this returns "C0000042," followed by the customer name.
            return GetSysNO() + "," + CustomerName;
        }

        /// <summary>
        /// Splits PayType with ParseList and casts each piece to the enum. For example, "1,,3"
        /// gives two entries, for values 1 and 3. A piece that is not an integer makes int.Parse
        /// throw a FormatException. An integer with no matching enum member is still cast without
        /// error.
        /// </summary>
        public List<CustomerPayTypeEnum> GetPayTypeList()
        {
            List<CustomerPayTypeEnum> list = new List<CustomerPayTypeEnum>();
            List<string> l_list = ParseList(this.PayType);
            foreach (var item in l_list)
            {
                list.Add((CustomerPayTypeEnum)int.Parse(item));
            }
            return list;
        }

        public static string CreateSysNO(int customerId)
        {
            // Pads the ID to at least seven digits without cutting it. For example, 42 becomes
            // "C0000042", and 12345678 becomes "C12345678".
            return "C" + customerId.ToString().PadLeft(7, '0');
        }

        /// <summary>
        /// The ID columns and AddTime go through Convert, so a DBNull in any of them throws. Text
        /// columns use ToString, so DBNull becomes an empty string. A column name missing from the
        /// row's table makes the indexer throw.
        /// </summary>
        public static CustomerInfo Create(DataRow dr)
        {
            CustomerInfo wy = new CustomerInfo();
            wy.CompanyId = Convert.ToInt32(dr["CompanyId"]);
            wy.CustomerId = Convert.ToInt32(dr["CustomerId"]);
            wy.StoreId = Convert.ToInt32(dr["StoreId"]);
            wy.UserId = Convert.ToInt32(dr["UserId"]);
            wy.CreateUserId = Convert.ToInt32(dr["CreateUserId"]);
            // Enum and bool columns go through ConvertUtils.To<T> rather than direct casts.
            wy.SpiderType = Partner.Common.ConvertUtils.To<HouseClient.WebInfoExtracter.SpiderType>(dr["SpiderType"]);
            wy.PubPrivStatus = Partner.Common.ConvertUtils.To<PubPrivStatusEnum>(dr["PubPrivStatus"]);
            wy.Source = Partner.Common.ConvertUtils.To<SourceEnum>(dr["Source"]);
            wy.Level = Partner.Common.ConvertUtils.To<CustomerLevelEnum>(dr["Level"]);
            wy.Status = Partner.Common.ConvertUtils.To<CustomerStatusEnum>(dr["Status"]);

            wy.CustomerCode = dr["CustomerCode"].ToString();
            wy.CustomerName = dr["CustomerName"].ToString();
            wy.CustomerTel = dr["CustomerTel"].ToString();
            wy.Sex = ConvertUtils.To<bool>(dr["Sex"]);
            wy.CustomerTel = dr["CustomerTel"].ToString();     
            wy.Goal = ConvertUtils.To<CustomerGoalEnum>(dr["Goal"]);
            wy.PayType = dr["PayType"].ToString();
            wy.Remark = dr["Remark"].ToString();
            wy.AddTime = Convert.ToDateTime(dr["AddTime"]);

            // These replace the empty parts made by the constructor, and they read from the same
            // row. The row must therefore also carry the Req_ and St_ columns.
            wy.Require = CustomerRequire.Create(dr);
            wy.Statistics = CustomerStatistics.Create(dr);
            return wy;
        }

        /// <summary>
        /// Splits on commas only and drops empty pieces; surrounding spaces stay in each piece. An
        /// empty string gives an empty list, and a null string throws before any split.
        /// </summary>
        public static List<string> ParseList(string str)
        {
            List<string> subType_list = new List<string>();
            string[] subType_str_list = str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            foreach (var st in subType_str_list)
            {
                subType_list.Add(st);
            }
            return subType_list;
        }
    }

    /// <summary>
    /// Holds the property a customer is looking for. Each range is a pair of fields: _B is the
    /// lower bound and _E the upper one.
    /// </summary>
    public class CustomerRequire
    {
        /// <summary>
        /// 需求房源类型
        /// </summary>
        public string SubType;

        /// <summary>
        /// 物业名称
        /// </summary>
        public string Wymc;

        /// <summary>
        /// 片区
        /// </summary>
        public string AreaName;

        /// <summary>
        /// 价格（单价每平方米）下限
        /// </summary>
        public int Price_B;

        /// <summary>
        /// 价格（单价每平方米）上限
        /// </summary>
        public int Price_E;

        /// <summary>
        /// 面积（平方米）下限
        /// </summary>
        public int Aear_B;

        /// <summary>
        /// 面积（平方米）上限
        /// </summary>
        public int Aear_E;


        /// <summary>
        /// 室下限
        /// </summary>
        public int Room_B;

        /// <summary>
        /// 室上限
        /// </summary>
        public int Room_E;

        /// <summary>
        /// 层数下限
        /// </summary>
        public int Floor_B;

        /// <summary>
        /// 层数上限
        /// </summary>
        public int Floor_E;


        /// <summary>
        /// 装修情况
        /// </summary>
        public string Fitment;

        /// <summary>
        /// 年代
        /// </summary>
        public int HouseYear;


        /// <summary>
        /// 朝向
        /// </summary>
        public string HouseOri;

        public CustomerRequire()
        {

        }
        /// <summary>
        /// Parses SubType the same way as GetPayTypeList, through the shared ParseList. An empty
        /// SubType gives an empty list.
        /// </summary>
        public List<HouseDataSubType> SubTypeList()
        {
            List<HouseDataSubType> list = new List<HouseDataSubType>();
            List<string> l_list = CustomerInfo.ParseList(this.SubType);
            foreach (var item in l_list)
            {
                list.Add((HouseDataSubType)int.Parse(item));
            }
            return list;
        }
        /// <summary>
        /// Reads only the Req_-prefixed columns of the customer row. Numeric bounds go through
        /// ConvertUtils.To&lt;int&gt;.
        /// </summary>
        public static CustomerRequire Create(DataRow dr)
        {
            CustomerRequire wy = new CustomerRequire();
            wy.Wymc = dr["Req_Wymc"].ToString();
            wy.SubType = dr["Req_SubType"].ToString();
            wy.Wymc = dr["Req_Wymc"].ToString();

            wy.AreaName = dr["Req_AreaName"].ToString();

            wy.Floor_B = ConvertUtils.To<int>(dr["Req_Floor_B"]);
            wy.Floor_E = ConvertUtils.To<int>(dr["Req_Floor_E"]);

            wy.Room_B = ConvertUtils.To<int>(dr["Req_Room_B"]);
            wy.Room_E = ConvertUtils.To<int>(dr["Req_Room_E"]);

            wy.Aear_B = ConvertUtils.To<int>(dr["Req_Aear_B"]);
            wy.Aear_E = ConvertUtils.To<int>(dr["Req_Aear_E"]);

            wy.Price_B = ConvertUtils.To<int>(dr["Req_Price_B"]);
            wy.Price_E = ConvertUtils.To<int>(dr["Req_Price_E"]);

            wy.Fitment = dr["Req_Fitment"].ToString();
            wy.HouseYear = ConvertUtils.To<int>(dr["Req_HouseYear"]);

            wy.HouseOri = dr["Req_HouseOri"].ToString();
            
            return wy;
        }
    }

    /// <summary>
    /// Follow-up and viewing counters that are loaded alongside the customer.
    /// </summary>
    public class CustomerStatistics
    {

        /// <summary>
        /// 跟进时间（追踪时间）
        /// </summary>
        public DateTime FollowUpLastTime;

        /// <summary>
        /// 追踪次数
        /// </summary>
        public int FollowUpCount;

        /// <summary>
        /// 访的结果评价
        /// </summary>
        public string FollowUpLastContent;


        /// <summary>
        /// 带看次数
        /// </summary>
        public int TakeLookCount;

        /// <summary>
        /// 带看房源数
        /// </summary>
        public int TakeLookHouseCount;

        /// <summary>
        /// 成交阶段
        /// </summary>
        public CustomerStageTypeEnum StageType;

        /// <summary>
        /// 释放到公有池的时间
        /// </summary>
        public DateTime PrivToPubTime;

        public CustomerStatistics()
        {
            // New is the stage for any instance built without a row. Create overwrites it with the
            // stored value.
            this.StageType = CustomerStageTypeEnum.New;
        }

        /// <summary>
        /// Reads the St_-prefixed columns of the customer row. The initializer runs after the
        /// constructor, so the row's stage replaces the default New.
        /// </summary>
        public static CustomerStatistics Create(DataRow dr)
        {
            return new CustomerStatistics()
            {
                FollowUpLastTime = ConvertUtils.To<DateTime>(dr["St_FollowUpLastTime"]),
                FollowUpCount = ConvertUtils.To<int>(dr["St_FollowUpCount"]),
                FollowUpLastContent = dr["St_FollowUpLastContent"].ToString(),
                TakeLookCount = ConvertUtils.To<int>(dr["St_TakeLookCount"]),
                TakeLookHouseCount = ConvertUtils.To<int>(dr["St_TakeLookHouseCount"]),
                StageType = ConvertUtils.To<CustomerStageTypeEnum>(dr["St_StageType"])
            };



        }
    }
}
