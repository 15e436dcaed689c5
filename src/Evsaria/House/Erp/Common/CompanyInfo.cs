/*
 * Holds one company's record, which protobuf-net serializes by field number and which Create fills
 * from a SQL data reader row. Computed properties turn the stored limits and dates into effective
 * values. CurrMaxHouseCount falls back to the shared free house count unless the service period is
 * set and still running. CompanyInfoExpansionStore does the same for extra storage against
 * ExpansionEndTime. CompanyDefaultValue supplies process-wide static defaults that both classes
 * read.
 */
using Evsaria.House.Erp.Common;
using ProtoBuf;
using System;
using System.Data.SqlClient;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 公司信息类
    /// </summary>
    [ProtoContract]
    public class CompanyInfo
    {
        /// <summary>
        /// The ProtoMember numbers define the wire format, so renumbering a field breaks reading
        /// data serialized earlier.
        /// </summary>
        [ProtoMember(1)]
        public int CompanyId;
        [ProtoMember(2)]
        public int CreateUserId;
        [ProtoMember(3)]
        public int PoolId;
        [ProtoMember(4)]
        public string DisplayName;
        [ProtoMember(5)]
        public string City;
        [ProtoMember(6)]
        public int MaxUserCount;
        [ProtoMember(7)]
        public int UserCount;
        [ProtoMember(8)]
        public int MaxHouseCount_Waste;//联系记录 、房源单数 最大限制(旧的按房源数量限制的，现有的按公司有效期内的单数限制) 
        [ProtoMember(9)]
        public DateTime CreateTime;
        [ProtoMember(10)]
        public DateTime LastLoginTime;
        [ProtoMember(11)]
        public string PoolHost;
        [ProtoMember(12)]
        public CompanyInfoExpansionStore ExpansionStore;
        [ProtoMember(13)]
        public bool IsDelete;

        /// <summary>
        /// Not a ProtoMember, so it is recomputed on every read from ServiceEndTime and the local
        /// clock.
        /// </summary>
        public int CurrMaxHouseCount
        {
            get
            {
                int currMaxHouseCount = 0;
                // A ServiceEndTime not after 2000-01-01 counts as never paid. For example, a
                // year-1900 value yields FreeHouseCount, 1000 by default. A later date still in
                // the future yields MaxHouseCount, and one already past yields the free count
                // again.
                if (ServiceEndTime > DateTime.Parse("2000.1.1"))//机构付费日时间已过，为免费值 
                {
                    if (ServiceEndTime < DateTime.Now)
                        currMaxHouseCount = CompanyDefaultValue.FreeHouseCount;
                    else
                        currMaxHouseCount = MaxHouseCount;
                }
                else
                    currMaxHouseCount = CompanyDefaultValue.FreeHouseCount;
                return currMaxHouseCount;
            }
        }//房源最大限制，此限制暂时不限制联系单、成交单、客源

        [ProtoMember(14)]
        public int MaxHouseCount;//联系记录 、房源单数 最大限制(有效期内按公司有效期内的单数限制) 

        [ProtoMember(15)]
        public bool IsOpenVideo;//是否开通语音功能，由上级公司开通
        [ProtoMember(16)]
        public DateTime ServiceEndTime;//此值<2000,则为免费值,FreeHouseCount
        /// <summary>
        /// 采用客户端时间判断此公司是否可用列表点击复制功能
        /// </summary>
        public bool IsVipCheckByClient
        {
            get
            {
                // Compares against HouseClient.HouseGlobal.SrvDateTime rather than the
                // DateTime.Now that the other properties use.
                return this.ServiceEndTime > HouseClient.HouseGlobal.SrvDateTime;
            }
        }

        public bool IsValid
        {
            get
            {
                // A default-constructed instance has CompanyId 0, so it is never valid.
                return (CompanyId > 0 && !string.IsNullOrEmpty(DisplayName));
            }
        }

        public static CompanyInfo Clone(CompanyInfo info)
        {
            return new CompanyInfo()
            {
                CompanyId = info.CompanyId,
                CreateUserId = info.CreateUserId,
                PoolId = info.PoolId,
                DisplayName = info.DisplayName,
                City = info.City,
                MaxUserCount = info.MaxUserCount,
                UserCount = info.UserCount,
                MaxHouseCount_Waste = info.MaxHouseCount_Waste,
                CreateTime = info.CreateTime,
                LastLoginTime = info.LastLoginTime,
                PoolHost = info.PoolHost,
                IsDelete = info.IsDelete,
                MaxHouseCount = info.MaxHouseCount,
                IsOpenVideo = info.IsOpenVideo,
                ServiceEndTime = info.ServiceEndTime,
            };
        }

        /// <summary>
        /// Columns are read by name. A DBNull value's ToString gives an empty string, which
        /// int.Parse and DateTime.Parse reject, so only IsOpenVideo tolerates a null column.
        /// </summary>
        public static CompanyInfo Create(SqlDataReader dr)
        {
            CompanyInfo company = new CompanyInfo();
            company.CompanyId = int.Parse(dr["CompanyId"].ToString());
            company.CreateUserId = int.Parse(dr["CreateUserId"].ToString());
            company.PoolId = int.Parse(dr["PoolId"].ToString());
            company.DisplayName = dr["DisplayName"].ToString();
            company.City = dr["City"].ToString();
            company.MaxUserCount = int.Parse(dr["MaxUserCount"].ToString());
            company.UserCount = int.Parse(dr["UserCount"].ToString());
            company.CreateTime = DateTime.Parse(dr["CreateTime"].ToString());
            company.LastLoginTime = DateTime.Parse(dr["LastLoginTime"].ToString());
            // ExpansionStore is not read from the row and starts with all fields at zero or
            // DateTime.MinValue.
            company.ExpansionStore = new CompanyInfoExpansionStore();
            company.IsDelete = Convert.ToBoolean(dr["IsDelete"].ToString());

            company.MaxHouseCount = int.Parse(dr["MaxHouseCount"].ToString());
            // A stored limit of 0 becomes the free count, so 0 is read as 1000 with the default
            // settings.
            if (company.MaxHouseCount == 0)
                company.MaxHouseCount = CompanyDefaultValue.FreeHouseCount;

            // Both DBNull and an empty string map to "false" before Convert.ToBoolean, which
            // accepts "True" or "False" in any case.
            string strIsOpenVideo = dr["IsOpenVideo"] is DBNull ? "false" : dr["IsOpenVideo"].ToString();
            strIsOpenVideo = string.IsNullOrEmpty(strIsOpenVideo) ? "false" : strIsOpenVideo;
            company.IsOpenVideo = Convert.ToBoolean(strIsOpenVideo);

            company.ServiceEndTime = DateTime.Parse(dr["ServiceEndTime"].ToString());
            return company;
        }
    }

    /// <summary>
    /// Tracks paid extra storage, whose amounts lapse back to FreeCount once ExpansionEndTime
    /// passes by the local clock.
    /// </summary>
    [ProtoContract()]//公司内存储信息
    public class CompanyInfoExpansionStore
    {
        [ProtoMember(1)]
        public int ExpansionCount;//扩展数量
        [ProtoMember(2)]
        public DateTime ExpansionEndTime;//扩展到期时间
        [ProtoMember(3)]
        public int FreeCount;//免费存储量
        [ProtoMember(4)]
        public int UnitCount;//每年的增量库存单位(1000条为一个库存单位，比如:12000,首年1单位，次年2单位)
        [ProtoMember(5)]
        public int UnitPrice;//每年的增量库存单位价格

        [Obsolete]
        public int LavePrice//每年的增量库存单位剩余价格
        {
            // Always returns 0 regardless of the other fields.
            get { return 0; }
        }

        public int StroeHouseCount
        {
            get
            {
                // Example: ExpansionCount 12000 and FreeCount 1000 give 12000 before
                // ExpansionEndTime and 1000 after it.
                return DateTime.Now > this.ExpansionEndTime ? this.FreeCount : ExpansionCount;
            }
        }

        public int ChargeCount//收费数(扣除免费条数 FreeCount)
        {
            get
            {
                // Continuing the example, 12000 - 1000 = 11000 while active, and 1000 - 1000 = 0
                // once expired. Negative results are clamped to 0.
                int chargeCount = StroeHouseCount - this.FreeCount;
                chargeCount = chargeCount > 0 ? chargeCount : 0;
                return chargeCount;
            }
        }

        public int LaveDays//剩余天数
        {
            get
            {
                int days = 0;
                if (DateTime.Now > ExpansionEndTime)
                {
                    days = 0;
                }
                else
                {
                    // TimeSpan.Days truncates, so 1.9 days remaining reports 1.
                    days = (ExpansionEndTime - DateTime.Now).Days;
                }
                return days;
            }
        }
    }

    /// <summary>
    /// 公司默认值，全局使用
    /// </summary>
    public class CompanyDefaultValue
    {
        /// <summary>
        /// These are mutable statics, not constants, so an assignment anywhere changes the value
        /// for every later reader in the process.
        /// </summary>
        public static int DefaultMaxCompanyCount = 1;//默认的公司数
        public static int DefaultMaxUserCount = 100;//默认的机构内用户的数
        /// <summary>
        /// Read by CurrMaxHouseCount and by Create as the fallback house limit.
        /// </summary>
        public static int FreeHouseCount = 1000;// 免费房源数
        public static int BasePerYearPrice = 300;//基础单价
        public static int BasePerYearPrice_HouseCount = 50000;//基础单价对应的存储量

    }
}
