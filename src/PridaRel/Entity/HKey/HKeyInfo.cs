/*
 * An H-key record tied to a house. It can be built from a data reader row. SysNO converts between
 * the numeric HKeyId and an "HK"-prefixed display code in both directions.
 */
using System;
using System.Windows.Forms;
using Partner.Common;
using PridaRel.Common.Data;

namespace PridaRel.Entity.HKey
{
    /// <summary>
    /// H钥匙
    /// </summary>
    public class HKeyInfo
    {
        //..............................................
        //声明数据
        public Int32 CompanyId;
        /// <summary>
        /// 关联房源
        /// </summary>
        public Int32 HouseId;
        /// <summary>
        /// H钥匙编号
        /// </summary>
        public Int32 HKeyId;
        /// <summary>
        /// 数量
        /// </summary>
        public Int32 HKeyCount;
        /// <summary>
        /// 入库数量
        /// </summary>
        public Int32 HKeyInStoreCount;
        /// <summary>
        /// H钥匙编码
        /// </summary>
        public String HKeyCode;
        /// <summary>
        /// H钥匙状态
        /// </summary>
        public HKeyStateEnum HKeyState;
        /// <summary>
        /// 领取钥匙门店
        /// </summary>
        public Int32 ReceiveStoreId;
        /// <summary>
        /// 领取钥匙人员
        /// </summary>
        public Int32 ReceiveUserId;
        /// <summary>
        /// 领取钥匙时间
        /// </summary>
        public DateTime ReceiveTime;
        /// <summary>
        /// 备注
        /// </summary>
        public String Remark;
        /// <summary>
        /// 建立钥匙账号
        /// </summary>
        public Int32 AddUserId;
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime;
        /// <summary>
        /// 房源地址
        /// </summary>
        public String HouseInfo;

        /// <summary>
        /// Derived on each read from HKeyId; it is not stored.
        /// </summary>
        public String SysNO
        {
            get
            {
                return CreateSysNO(HKeyId);
            }        
        }

        //..............................................
        //声明函数

        public static String CreateSysNO(Int32 hkeyId)
        {
            // Pads the id to at least six digits: 42 becomes "HK000042". PadLeft never truncates,
            // so 1234567 becomes "HK1234567".
            return "HK" + hkeyId.ToString().PadLeft(6, '0');
        }

        public static Int32 ConvertToHKeyId(String sysNO)
        {
            // A code without "HK" yields -1 instead of an id.
            if (HouseClient.WebInfoExtracter.FFHelper.ContainsString(sysNO, "HK"))
            {
                // Every "HK" is removed and the rest is parsed, so "HK000042" gives 42; a
                // remainder that is not an integer makes Int32.Parse throw.
                return Int32.Parse(sysNO.Replace("HK", ""));
            }
            else
            {
                return -1;
            }
        }

        public static HKeyInfo Create(DataReaderSimple dr)
        {
            // Each column is converted with To<T>; HouseInfo is not read here and stays null.
            return new HKeyInfo()
            {
                CompanyId = dr["CompanyId"].To<Int32>(),
                HouseId = dr["HouseId"].To<Int32>(),
                HKeyId = dr["HKeyId"].To<Int32>(),
                HKeyCount = dr["HKeyCount"].To<Int32>(),
                HKeyInStoreCount = dr["HKeyInStoreCount"].To<Int32>(),
                HKeyCode = dr["HKeyCode"].To<String>(),
                HKeyState = dr["HKeyState"].To<HKeyStateEnum>(),
                ReceiveStoreId = dr["ReceiveStoreId"].To<Int32>(),
                ReceiveUserId = dr["ReceiveUserId"].To<Int32>(),
                ReceiveTime = dr["ReceiveTime"].To<DateTime>(),
                Remark = dr["Remark"].To<String>(),
                AddUserId = dr["AddUserId"].To<Int32>(),
                AddTime = dr["AddTime"].To<DateTime>()
            };
        }
    }
}
