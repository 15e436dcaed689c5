/*
 * Wraps a HouseData record with company-side listing fields (company, store, building number, unit
 * and doorplate, status, follow-up count and time, rent and sell prices), serialized as ProtoBuf
 * members 1 to 16. Read-only properties derive display text and flags from the wrapped HouseData,
 * such as the deal-type label, the price text, the H-prefixed house number and whether keys or
 * pictures exist. Static helpers convert between the numeric id and the house number, work out the
 * floor band, map sub-types to labels and pass JSON through ProtoJsonRecombine. Two DataRow
 * converters build instances from query results; both rely on the constructor having created
 * HouseData, and the Base variant fills many more columns, including rent details.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using HouseClient;
using Partner.Common;
using ProtoBuf;

#endregion

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 新的房源扩展类 
    /// <remarks>
    ///     公司房源  类
    /// </remarks>
    /// </summary>
    [ProtoContract]
    public class CompanyHouseData
    {
        /// <summary>
        /// The constructor creates this instance, and every derived property and both row
        /// converters dereference it, so setting it to null breaks them.
        /// </summary>
        [ProtoMember(1)]
        public HouseData HouseData; //通讯的房源类
        

        [ProtoMember(2)]
        public int CompanyId;   // 公司id
        [ProtoMember(3)]
        public int StoreId; // 门店id
        [ProtoMember(4)]
        public PubPrivStatusEnum PubPrivStatus; // 公私盘状态
        [ProtoMember(5)]
        public SourceEnum Source;//业主来源
        [ProtoMember(6)]
        public DelegationTypeEnum DelegationType; //委托类型
        /// <summary>
        /// BuildingNO and BuildingUnit are blanked by SetRepetitionExclusionField for every
        /// sub-type other than dwelling and villa.
        /// </summary>
        [ProtoMember(7)]
        public string BuildingNO;   //楼宇栋号
        [ProtoMember(8)]
        public string BuildingUnit; //楼宇单元
        [ProtoMember(9)]
        public string BuildingDoorplate;    //门牌
        [ProtoMember(10)]
        public HouseLevelEnum HouseLevel;   // 房源等级
        [ProtoMember(11)]
        public bool IsMorePic; // 多图幢标识
        [ProtoMember(12)]
        public HouseStatusEnum HouseStatus;  //房源状态
        [ProtoMember(13)]
        public int FollowUpCount;  // 总跟进数
        /// <summary>
        /// GetCompanyHouseDataSimple fills this with a fixed fallback when the column is null,
        /// while GetCompanyHouseDataBase uses ToDateTime instead.
        /// </summary>
        [ProtoMember(14)]
        public DateTime FollowUpLastTime; // 最后跟进时间
        /// <summary>
        /// TypePriceText and GetTypePrice choose between RentPrice and SellPrice by
        /// HouseData.DataType. In both converters a parse failure leaves the price at 0.
        /// </summary>
        [ProtoMember(15)]
        public float RentPrice; // 租金
        [ProtoMember(16)]
        public float SellPrice; // 售价

        #region 冗余字段

        /// <summary>
        /// 出售 | 出租 | 出售/出租 
        /// </summary>
        public string DataTypeText
        {
            get
            {
                string result = "";
                // Any DataType outside the three cases gives an empty string.
                switch (HouseData.DataType)
                {
                    case HouseDataType.RentType:
                        result = "出租";
                        break;
                    case HouseDataType.SaleType:
                        result = "出售";
                        break;
                    case HouseDataType.BothType:
                        result = "租售";
                        break;
                }

                return result;
            }
        }
        /// <summary>
        /// 公司房源类构造函数
        /// </summary>
        public CompanyHouseData()
        {
            this.HouseData = new HouseData();
        }

        /// <summary>
        /// 价格（租售类型 房源信息中心列表显示字段呢）
        /// </summary>
        public string TypePriceText
        {
            get
            {
                // Starts at "0" so an unmatched DataType still shows a price. For BothType with
                // RentPrice 3500 and SellPrice 120 the text is "3500/120". float.ToString follows
                // the current culture.
                string result = "0";
                switch (HouseData.DataType)
                {
                    case HouseDataType.RentType:
                        result = this.RentPrice.ToString();
                        break;
                    case HouseDataType.SaleType:
                        result = this.SellPrice.ToString();
                        break;
                    case HouseDataType.BothType:
                        result = this.RentPrice.ToString() + "/" + this.SellPrice.ToString();
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// 获取价格
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public float GetTypePrice(HouseDataType type)
        {
            // Only rent and sale have a single price; BothType and any other value return 0.
            float result = 0f;
            switch (type)
            {
                case HouseDataType.RentType:
                    result = this.RentPrice;
                    break;
                case HouseDataType.SaleType:
                    result = this.SellPrice;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 房源编号
        /// </summary>
        public string HouseSysNO
        {
            get
            {
                // Recomputed on each read from HouseData.DbId; a DbId of 42 gives "H000000042".
                return CreateHouseSysNO(this.HouseData.DbId);
            }
        }

        /// <summary>
        /// 是否存在 数据重复判断【小区、业主电话】所需字段
        /// </summary>
        public bool IsValidRepetitionExclusionField
        {
            get
            {
                bool result = false;
                // True only when both the area name and the owner's phone are non-empty, because
                // these two fields are the ones the duplicate check compares.
                if (String.IsNullOrEmpty(HouseData.AreaName) || String.IsNullOrEmpty(HouseData.CustomerData.CustomerTel))
                {
                    result = false;
                }
                else
                {
                    result = true;
                }

                return result;
            }
        }

        /// <summary>
        /// 有无钥匙
        /// </summary>
        public bool HasKey
        {
            get
            {
                // Looks at the customer's CKey text, not at HouseData.IsHaveKey, which the
                // converters fill separately from a column.
                return !String.IsNullOrEmpty(this.HouseData.CustomerData.CKey);
            }
        }

        /// <summary>
        /// 有无图片
        /// </summary>
        public bool HasPic
        {
            get
            {
                bool result = false;

                // The result is true if any one of the four image lists is non-null and non-empty.
                // Every check runs, but the outcome is the same as stopping at the first match.
                if (HouseData.Images != null && HouseData.Images.Count > 0)
                {
                    result = true;
                }
                if (HouseData.HouseTypeImages != null && HouseData.HouseTypeImages.Count > 0)
                {
                    result = true;
                }
                if (HouseData.AreaImages != null && HouseData.AreaImages.Count > 0)
                {
                    result = true;
                }
                if (HouseData.HouseSaveImages != null && HouseData.HouseSaveImages.Count > 0)
                {
                    result = true;
                }

                return result;
            }
        }

        

        /// <summary>
        /// 设置提交数据重复排重字段的值
        /// </summary>
        public void SetRepetitionExclusionField()
        {
            //// 住宅、别墅
            if (HouseData.SubType == HouseDataSubType.Dwelling || HouseData.SubType == HouseDataSubType.Villa)
            {
                
            }
            else
            {
                //// 其它物业类型楼宇栋号、单元置 空
                this.BuildingNO = string.Empty;
                // BuildingDoorplate is kept for every sub-type, while dwelling and villa keep all
                // three building fields.
                this.BuildingUnit = string.Empty;
            }
        }

        /// <summary>
        /// 取简易信息1
        /// 格式：
        ///     『房源编号，小区，楼栋号-单元-门牌号，楼层,面积』
        /// </summary>
        /// <returns></returns>
        public string GetSimpleInfo1()
        {
            // Building number, unit and doorplate are joined with hyphens, so 3, 2 and 501 give
            // "3-2-501". Floor and area come from their own ToString output.
            return this.HouseSysNO + "," + this.HouseData.AreaName + "," + String.Format("{0}-{1}-{2}", this.BuildingNO, this.BuildingUnit, this.BuildingDoorplate) + "," + HouseData.HouseFloor + "," + HouseData.BuildArea;
        }

        /// <summary>
        /// 拆分安居客发布状态图片 
        /// </summary>
        public void SplitHouseSaveImages()
        {
            // Works on this instance's HouseData.
            SplitHouseSaveImages(this.HouseData);
        }

    
        /// <summary>
        /// 拆分安居客发布状态图片 
        /// </summary>
        public static void SplitHouseSaveImages(HouseData houseData)
        {
            // The three target lists are cleared first so that a repeated call rebuilds them
            // instead of appending duplicates. HouseSaveImages is only read and keeps its items.
            houseData.Images.Clear();
            houseData.HouseTypeImages.Clear();
            houseData.AreaImages.Clear();

            foreach (var itemImage in houseData.HouseSaveImages)
            {
                // An image whose ImageType is none of these three goes into none of the lists.
                switch (itemImage.ImageType)
                {
                    case HouseImageEnum.HouseImage:
                        houseData.Images.Add(itemImage);
                        break;

                    case HouseImageEnum.LayoutImage:
                        houseData.HouseTypeImages.Add(itemImage);
                        break;

                    case HouseImageEnum.SurChanging:
                        houseData.AreaImages.Add(itemImage);
                        break;
                }
            }
        }

        #endregion
       
        #region 房源编号，及转化
        /// <summary>
        /// 将房源ID补足9位前置零转化为字符串
        /// </summary>
        public static string CreateHouseSysNO(int houseId)
        {
            // PadLeft only adds zeros, so ids of nine or more digits appear in full after the "H".
            return "H" + houseId.ToString().PadLeft(9, '0');
        }

        /// <summary>
        /// 通过房源编号，取房源ID
        /// </summary>
        public static int GetHouseId(string systemNO)
        {
            int result = 0;
            if (!string.IsNullOrEmpty(systemNO))
            {
                // Every "H" is removed before parsing. A failed parse leaves the result at 0, as
                // does a null or empty input. "H000000042" gives 42.
                int.TryParse(systemNO.Replace("H", ""), out result);
            }

            return result;
        }

        /// <summary>
        /// 所在楼层： 低/5
        /// </summary>
        /// <param name="proFloorPart"></param>
        /// <param name="floorNu"></param>
        /// <returns></returns>
        public static string FormattFloorPart(int proFloorPart, int floorNu)
        {
            // proFloorPart 3 with floorNu 10 gives "低/10", because 3 is below half of 10.
            string floorPart = GetFloorPart(proFloorPart, floorNu);

            return string.Format("{0}/{1}", floorPart, floorNu);
        }

        /// <summary>
        /// 计算房源的楼层等级
        /// </summary>
        /// <param name="proFloorPart"></param>
        /// <param name="floorNum"></param>
        /// <returns></returns>
        public static string GetFloorPart(int proFloorPart, int floorNum)
        {
            string result = "";
            // Buildings with fewer than four floors count as low, whatever floor the house is on.
            if (floorNum < 4)
            {
                result = "低";
            }
            else
            {
                // This is integer division, so 10 and 11 floors both give 5. Floor 5 is then
                // middle, 4 and below are low, and 6 and above are high.
                int halfFloorNum = floorNum / 2;

                if (proFloorPart < halfFloorNum)
                {
                    result = "低";
                }
                else if (proFloorPart == halfFloorNum)
                {
                    result = "中";
                }
                else
                {
                    result = "高";
                }
            }

            return result;
        }
        #endregion

        #region 清空数据
        /// <summary>
        /// 清空客源信息
        /// </summary>
        public void ClearCustomerData()
        {
            // CKey isn't touched, so HasKey keeps its value after clearing.
            HouseData.TempCustomerName = string.Empty;
            HouseData.TempCustomerTel = string.Empty;
            HouseData.CustomerData.Customer = string.Empty;
            HouseData.CustomerData.CustomerTel = string.Empty;
            HouseData.CustomerData.BuildingNo = string.Empty;
            HouseData.CustomerData.HouseUnit = string.Empty;
            HouseData.CustomerData.HouseNo = string.Empty;
        }

        /// <summary>
        /// 重组
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string JsonRecombine(string json)
        {
            // The second call receives the output of the first call, not the original json.
            string recombine = ProtoJsonRecombine.RemoveReadOnlyItem(json, "AllImages");
            recombine = ProtoJsonRecombine.RemoveReadOnlyItem(recombine, "AllImagesWithoutDefault");

            return recombine;
        }

        #endregion

        #region 房源物业类型
        /// <summary>
        /// 
        /// <remarks>
        ///     房源二级物业类型  【商铺，住宅，车位，仓库，厂房，土地，写字楼，别墅】 
        /// </remarks>
        /// </summary>
        public static string GetSubTypeText(HouseDataSubType sub)
        {
            string result = String.Empty;

            // Any sub-type outside the eight listed gives an empty string.
            switch (sub)
            {
                case HouseDataSubType.Dwelling:
                    result = "住宅";
                    break;
                case HouseDataSubType.Villa:
                    result = "别墅";
                    break;
                case HouseDataSubType.Business:
                    result = "商铺";
                    break;
                case HouseDataSubType.Office:
                    result = "写字楼";
                    break;
                case HouseDataSubType.Factory:
                    result = "厂房";
                    break;
                case HouseDataSubType.Warehouse:
                    result = "仓库";
                    break;
                case HouseDataSubType.Land:
                    result = "土地"; 
                    break;
                case HouseDataSubType.CarPark:
                    result = "车位";
                    break;
          }
          
            return result;
        }
        #endregion

        #region 数据库到房贝贝转换
        public static List<CompanyHouseData> GetCompanyHouseDataSimpleList(DataTable dt)
        {
            var list = new List<CompanyHouseData>();
            // A null table yields an empty list rather than null. Otherwise the list holds one
            // item per row, in row order.
            if (dt == null)
            {
                return list;
            }

            CompanyHouseData data;
            foreach (DataRow dr in dt.Rows)
            {
                data = GetCompanyHouseDataSimple(dr);
                list.Add(data);
            }

            return list;
        }

        /// <summary>
        /// 简易转化 取字段
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static CompanyHouseData GetCompanyHouseDataSimple(DataRow dr)
        {
            // The constructor supplies HouseData, which the nested assignments below need.
            // Convert.ToInt32 throws on DBNull, so CompanyId, StoreId, PubPrivStatus, HouseStatus,
            // HouseId, UserId and DataType must hold values.
            var data = new CompanyHouseData();           
            data.CompanyId = Convert.ToInt32(dr["CompanyId"]);
            data.StoreId = Convert.ToInt32(dr["StoreId"]);
            data.PubPrivStatus = (PubPrivStatusEnum)Convert.ToInt32(dr["PubPrivStatus"]);
            data.Source = dr["Source"].To<SourceEnum>();          
            data.DelegationType = dr["DelegationType"].To<DelegationTypeEnum>();
            data.BuildingNO = dr["BuildingNO"].To<string>();
            data.BuildingUnit = dr["BuildingUnit"].To<string>();
            data.BuildingDoorplate = dr["BuildingDoorplate"].To<string>();
            data.HouseLevel = dr["HouseLevel"].To<HouseLevelEnum>();
            data.IsMorePic = dr["IsMorePic"].To<bool>();

            data.HouseStatus = (HouseStatusEnum)Convert.ToInt32(dr["HouseStatus"]);
            data.HouseData.IsHaveKey = dr["IsHaveKey"].To<bool>();

            data.HouseData.DbId = Convert.ToInt32(dr["HouseId"]);
            data.HouseData.UserId = System.Convert.ToInt32(dr["UserId"]);
            data.HouseData.DataType = (HouseDataType)System.Convert.ToInt32(dr["DataType"]);

            data.HouseData.Title = dr["Title"].To<string>();
            data.HouseData.HouseType.RoomCount = (dr["RoomCount"].To<int>());
            data.HouseData.HouseType.OfficeCount = (dr["OfficeCount"].To<int>());
            data.HouseData.HouseType.ToiletCount = (dr["ToiletCount"].To<int>());
            data.HouseData.HouseType.BalconyCount = (dr["BalconyCount"].To<int>());
            data.HouseData.HouseType.CookroomCount = (dr["CookromCount"].To<int>());
            // A DBNull value becomes an empty string through ToString.
            data.HouseData.AreaName = dr["AreaName"].ToString();
            data.HouseData.CommName = dr["CommName"].To<string>();
            data.HouseData.Wymc = dr["Wymc"].To<string>();

            data.HouseData.HouseOri = dr["HouseOri"].To<string>();

            data.HouseData.HouseAge = (dr["HouseAge"].To<int>());

            //强制
            float f1 = 0f;
            // Area goes through text and TryParse, so unparsable text leaves 0 instead of
            // throwing.
            float.TryParse(dr["BuildArea"].To<string>(), out f1);
            data.HouseData.BuildArea = f1;

            float f2 = 0f;
            float.TryParse(dr["UseArea"].To<string>(), out f2);

            data.HouseData.UseArea = f2;

            data.HouseData.HouseFloor.ProFloor = dr["ProFloor"].To<int>();
            data.HouseData.HouseFloor.FloorNum = (dr["FloorNum"].To<int>());

            data.HouseData.FitmentType = dr["FitmentType"].To<string>();
            data.HouseData.BuildType = dr["BuildType"].To<string>();

            // 发布时间
            if (!dr["CreateDate"].Equals(DBNull.Value))
            {
                // The publication time column CreateDate goes into UpdateTime. A failed parse sets
                // it to DateTime.MinValue, because TryParse always writes its out argument.
                DateTime.TryParse(dr["CreateDate"].ToString(), out data.HouseData.UpdateTime);
            }

            if (!dr["RootType"].Equals(DBNull.Value))
            {
                // Without RootType, SubType keeps the value HouseData starts with.
                data.HouseData.SubType = (HouseDataSubType)Convert.ToInt32(dr["RootType"]);
            }

            //签入时间
            if (dr["HouseCreateDate"] != null)
            {
                // The check-in time comes from HouseCreateDate. A DBNull value has empty text, so
                // TryParse fails and CreateTime becomes DateTime.MinValue.
                DateTime .TryParse(dr["HouseCreateDate"].ToString(), out data.HouseData.CreateTime);
            }

            if (!dr["HouseAction"].Equals(DBNull.Value))
            {
                data.HouseData.HouseAction = Convert.ToInt32(dr["HouseAction"]);
            }

            if (!dr["TCName"].Equals(DBNull.Value))
            {
                data.HouseData.TempCustomerName = dr["TCName"].ToString();
            }
            if (!dr["TCTel"].Equals(DBNull.Value))
            {
                data.HouseData.TempCustomerTel = dr["TCTel"].ToString();
            }

            data.FollowUpCount = dr["FollowUpCount"].To<int>();
            if (dr["FollowUpLastTime"].Equals(DBNull.Value))
            {
                // A null last follow-up time becomes a fixed fallback parsed from this literal
                // instead of DateTime.MinValue.
                data.FollowUpLastTime = DateTime.Parse("2000.1.1");
            }
            else
            {
                DateTime.TryParse(dr["FollowUpLastTime"].ToString(), out data.FollowUpLastTime);
            }
            
            //强制转换
            data.HouseData.WeStore = dr["WeStore"].To<int>();

            // Both prices are parsed straight into the fields; a failure leaves 0.
            float.TryParse(dr["RentPrice"].To<string>(), out data.RentPrice);
            float.TryParse(dr["SellPrice"].To<string>(), out data.SellPrice);

            return data;
        }

        /// <summary>
        /// 转换公司房源基本信息 
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static CompanyHouseData GetCompanyHouseDataBase(DataRow dr)
        {
            // Uses the same setup as GetCompanyHouseDataSimple and adds content, privileges,
            // address, rent details, schools and other descriptive columns. The same
            // Convert.ToInt32 columns must be non-null.
            var data = new CompanyHouseData();
            data.CompanyId = Convert.ToInt32(dr["CompanyId"]);
            data.StoreId = Convert.ToInt32(dr["StoreId"]);
            data.PubPrivStatus = (PubPrivStatusEnum)Convert.ToInt32(dr["PubPrivStatus"]);
            data.Source = dr["Source"].To<SourceEnum>();
            data.DelegationType = dr["DelegationType"].To<DelegationTypeEnum>();
            data.BuildingNO = dr["BuildingNO"].To<string>();
            data.BuildingUnit = dr["BuildingUnit"].To<string>();
            data.BuildingDoorplate = dr["BuildingDoorplate"].To<string>();
            data.HouseLevel = dr["HouseLevel"].To<HouseLevelEnum>();

            data.HouseStatus = (HouseStatusEnum)Convert.ToInt32(dr["HouseStatus"]);

            data.HouseData.DbId = Convert.ToInt32(dr["HouseId"]);
            data.HouseData.UserId = System.Convert.ToInt32(dr["UserId"]);
            data.HouseData.DataType = (HouseDataType)System.Convert.ToInt32(dr["DataType"]);

            data.HouseData.Title = dr["Title"].To<string>();
            data.HouseData.Content = dr["Content"].To<string>();
            data.HouseData.HouseType.RoomCount = (dr["RoomCount"].To<int>());
            data.HouseData.HouseType.OfficeCount = (dr["OfficeCount"].To<int>());
            data.HouseData.HouseType.ToiletCount = (dr["ToiletCount"].To<int>());
            data.HouseData.HouseType.BalconyCount = (dr["BalconyCount"].To<int>());
            data.HouseData.HouseType.CookroomCount = (dr["CookromCount"].To<int>());
            data.HouseData.AreaName = dr["AreaName"].ToString();
            data.HouseData.CommName = dr["CommName"].To<string>();
            data.HouseData.Wymc = dr["Wymc"].To<string>();

            data.HouseData.HouseOri = dr["HouseOri"].To<string>();
            data.HouseData.UserDefineCode = dr["UserDefineCode"].To<string>();
            data.HouseData.HouseAge = (dr["HouseAge"].To<int>());

            //强制
            float f1 = 0f;
            float.TryParse(dr["BuildArea"].To<string>(), out f1);
            data.HouseData.BuildArea = f1;

            float f2 = 0f;
            float.TryParse(dr["UseArea"].To<string>(), out f2);

            data.HouseData.UseArea = f2;

            data.HouseData.HouseFloor.ProFloor = dr["ProFloor"].To<int>();
            data.HouseData.HouseFloor.FloorNum = (dr["FloorNum"].To<int>());

            data.HouseData.FitmentType = dr["FitmentType"].To<string>();
            data.HouseData.Privilege = dr["Privilege"].To<string>();
            data.HouseData.BuildType = dr["BuildType"].To<string>();
            data.HouseData.Jyxz = dr["Jyxz"].To<string>();


            data.HouseData.IsRent = dr["IsRent"].To<string>();
            data.HouseData.JZWX = dr["JZWX"].To<string>();
            data.HouseData.Traffic = dr["Traffic"].To<string>();
            data.HouseData.Address = dr["Address"].To<string>();
            // These two use ToDateTime, unlike the guarded TryParse steps in
            // GetCompanyHouseDataSimple.
            data.HouseData.UpdateTime = dr["CreateDate"].ToDateTime();
            data.HouseData.CreateTime = dr["HouseCreateDate"].ToDateTime();

            data.HouseData.IsHaveKey = dr["IsHaveKey"].To<bool>();
            data.HouseData.IsOtherAgent = dr["IsOtherAgent"].To<bool>();
            //强制转换
            data.HouseData.RentData.HouseHave = new List<string>(dr["HouseHave"].To<string>().Split(','));
            // Orientation, restrictions, payment terms, rent type and room are read only for rent
            // listings. Sale and both-type listings keep the defaults.
            if (data.HouseData.DataType == HouseDataType.RentType)
            {
                data.HouseData.RentData.Orientation = dr["Orientation"].To<string>();
                data.HouseData.RentData.Restrict = dr["Restrict"].To<string>();


                data.HouseData.RentData.Payment.PayType = dr["RentPaymentType"].To<PaymentType>();
                data.HouseData.RentData.Payment.PayNum = (dr["RentPayNum"].To<int>());
                data.HouseData.RentData.Payment.DepositNum = (dr["RentDepositNum"].To<int>());
                data.HouseData.RentData.RentType = dr["RentType"].To<RentType>();
                data.HouseData.RentData.Room = dr["RentRoom"].To<string>();
            }
            if (!dr["YjhTitle"].Equals(DBNull.Value))
            {
                data.HouseData.RentData.YjhTitle = dr["YjhTitle"].ToString();
            }

            data.HouseData.PinyinAreaName = dr["Py"].To<string>();
            data.HouseData.PinyinHeadAreaName = dr["ShortPy"].To<string>();
            data.HouseData.HouseCode = dr["HouseCode"].To<string>();

            if (!dr["RootType"].Equals(DBNull.Value))
            {
                data.HouseData.SubType = (HouseDataSubType)Convert.ToInt32(dr["RootType"]);
            }

            if (!dr["PropFee"].Equals(DBNull.Value))
            {
                // float.Parse throws if the non-null text isn't a number.
                data.HouseData.PropFee = float.Parse(dr["PropFee"].ToString());
            }

            if (!dr["PropCompany"].Equals(DBNull.Value))
            {
                data.HouseData.PropCompany = dr["PropCompany"].ToString();
            }

            if (!dr["IsDivisi"].Equals(DBNull.Value))
            {
                // bool.Parse accepts only true or false text, in any letter case, and throws on
                // anything else such as "1".
                data.HouseData.IsDivisi = bool.Parse(dr["IsDivisi"].ToString());
            }

            if (!dr["IsOverFiveYear"].Equals(DBNull.Value))
            {
                data.HouseData.IsOverFiveYear = bool.Parse(dr["IsOverFiveYear"].ToString());
            }

            if (!dr["IsResidence"].Equals(DBNull.Value))
            {
                data.HouseData.IsResidence = bool.Parse(dr["IsResidence"].ToString());
            }
            if (!dr["Jzjg"].Equals(DBNull.Value))
            {
                data.HouseData.Jzjg = dr["Jzjg"].ToString();
            }

            data.HouseData.CreateTime = dr["HouseCreateDate"].ToDateTime();
            //强制转换
            data.HouseData.Traffic = dr["Traffic"].To<string>();

            // Text after a newline moves to RDQY. A value with lines A, B and C leaves Traffic as
            // A and RDQY as B, and C is dropped.
            if (data.HouseData.Traffic.Contains("\n"))
            {
                var arr = data.HouseData.Traffic.Split('\n');

                data.HouseData.Traffic = arr[0];
                data.HouseData.RDQY = arr[1];
            }


            if (!dr["HouseAction"].Equals(DBNull.Value))
            {
                data.HouseData.HouseAction = Convert.ToInt32(dr["HouseAction"]);
            }

            if (!dr["FromPageUrl"].Equals(DBNull.Value))
            {
                data.HouseData.CurrentUrl = dr["FromPageUrl"].ToString();
            }

            if (!dr["HouseExpType"].Equals(DBNull.Value))
            {
                var expType = Convert.ToInt32(dr["HouseExpType"]);
                data.HouseData.HouseExtType = expType;
                // Bit 1 marks a new house: 5 (binary 101) sets IsNewHouse and 4 doesn't.
                // IsNewHouse is never set back to false here, and the full value stays in
                // HouseExtType.
                if ((expType & 1) == 1)
                {
                    data.HouseData.IsNewHouse = true;
                }
            }

            //强制转换
            data.HouseData.MapInfo = dr["MapInfo"].To<string>();

            if (!dr["School"].Equals(DBNull.Value))
            {
                data.HouseData.School = dr["School"].ToString();
            }

            if (!dr["MiddleSchool"].Equals(DBNull.Value))
            {
                data.HouseData.MiddleSchool = dr["MiddleSchool"].ToString();
            }

            if (!dr["TCName"].Equals(DBNull.Value))
            {
                data.HouseData.TempCustomerName = dr["TCName"].ToString();
            }
            if (!dr["TCTel"].Equals(DBNull.Value))
            {
                data.HouseData.TempCustomerTel = dr["TCTel"].ToString();
            }

            data.FollowUpCount = dr["FollowUpCount"].To<int>();
            // There is no fallback here; a null value is passed to ToDateTime as it is.
            data.FollowUpLastTime = (dr["FollowUpLastTime"].ToDateTime());

            float.TryParse(dr["RentPrice"].To<string>(), out data.RentPrice);
            float.TryParse(dr["SellPrice"].To<string>(), out data.SellPrice);

            return data;
        }
        #endregion

    }
}
