/*
 * Holds a company's house settings, loaded from a database row and carried as protobuf messages.
 * Create reads the scalar columns directly and hands the RemoveRepeat and ForbidIP text columns to
 * each sub-object's ParseString, so those two columns hold encoded text rather than separate
 * fields. The IP settings round-trip through a JSON object whose list is one semicolon-joined
 * string. DataReaderSimple lets callers read columns by name from either an open reader or a
 * DataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ProtoBuf;

namespace Evsaria.House.Erp.Common
{
    [ProtoContract()]
    public class CompanyHouseConfigForbidIP
    {
        [ProtoMember(1)]
        public bool Switch;//开关
        [ProtoMember(2)]
        public List<string> List;//IP列表
        /// <summary>
        /// Starts disabled with an empty, non-null list, so Append and CreateString work on a fresh
        /// instance.
        /// </summary>
        public CompanyHouseConfigForbidIP()
        {
            Switch = false;
            List = new List<string>();
        }
        /// <summary>
        /// Null or empty input is ignored; otherwise the trimmed value is added once, so " a "
        /// after "a" adds nothing.
        /// </summary>
        public void Append(string item)
        {
            if (string.IsNullOrEmpty(item)) { return; }
            item = item.Trim();
            if (List.Contains(item)) { return;}
            List.Add(item);
        }
        /// <summary>
        /// Joins each entry with a trailing semicolon and stores it with Switch in a JSON object;
        /// entries "a" and "b" give a List value of "a;b;".
        /// </summary>
        public string CreateString()
        {
            string s = string.Empty;
            foreach (string dayItem in List)
            {
                s = s + dayItem.ToString() + ";";
            }
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht["Switch"] = Switch;
            ht["List"] = s;
            return HouseClient.JSON.JsonEncode(ht);
        }
        /// <summary>
        /// Clears the list first, so parsing replaces rather than merges; Switch keeps its current
        /// value when the input is empty, is not a JSON object, or has no Switch key.
        /// </summary>
        public void ParseString(string s)
        {
            List.Clear();
            if (string.IsNullOrEmpty(s)) { return; }
            System.Collections.Hashtable ht = HouseClient.JSON.JsonDecode(s) as System.Collections.Hashtable;
            if (ht == null) { return; }
            //Switch
            if (ht.Contains("Switch"))
            {
                // bool.Parse throws if the stored value is not a true/false string.
                Switch = bool.Parse(ht["Switch"].ToString());
            }
            if (ht.Contains("List"))
            {
                // RemoveEmptyEntries drops the empty piece after the trailing semicolon
                // CreateString writes, so "a;b;" yields two entries; pieces are added as stored,
                // without Append's trimming or duplicate check.
                string[] ss = ht["List"].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string sItem in ss)
                {
                    try
                    {
                        List.Add(sItem);
                    }
                    catch { }
                }
            }
        }
 
    }
    [ProtoContract()]
    public class CompanyHouseConfig
    {
        [ProtoMember(1)]
        public int CompanyId;//公司Id
        [ProtoMember(2)]
        public int PrivateToPublicIntervalDays = 3;//多少天发布到公盘
        [ProtoMember(3)]
        public bool LookCustomerMustAddFollow = false;//查看需跟进
        [ProtoMember(4)]
        public bool FilteringRepeat = false;//是否筛选重复
        [ProtoMember(5)]
        public CompanyHouseConfigRemoveRepeat RemoveRepeat;//移除重复
        [ProtoMember(6)]
        public CompanyHouseConfigForbidIP ForbidIP;//禁止IP
        //是否启用计算机授权
        [ProtoMember(7)]
        public bool OpenComputerAuthorize = false;
        /// <summary>
        /// Needs a positive company id and fewer than 100 days; 3 days passes, 100 fails, and zero
        /// or negative days are not rejected here.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return CompanyId > 0 && PrivateToPublicIntervalDays < 100;
            }
        }
        /// <summary>
        /// Both sub-objects are created so a new instance can be used without null checks on them.
        /// </summary>
        public CompanyHouseConfig()
        {
            RemoveRepeat = new CompanyHouseConfigRemoveRepeat();
            ForbidIP = new CompanyHouseConfigForbidIP();
        }

        /// <summary>
        /// Every column named here must exist in the reader; the integer and boolean conversions
        /// throw on a NULL value, and only OpenComputerAuthorize is checked for DBNull.
        /// </summary>
        public static CompanyHouseConfig Create(IDataReader dr)
        {
            CompanyHouseConfig cItem = new CompanyHouseConfig();
            cItem.CompanyId = Convert.ToInt32(dr["CompanyId"]);
            cItem.PrivateToPublicIntervalDays = Convert.ToInt32(dr["PrivateToPublicIntervalDays"]);
            cItem.LookCustomerMustAddFollow = Convert.ToBoolean(dr["LookCustomerMustAddFollow"]);
            cItem.FilteringRepeat = Convert.ToBoolean(dr["FilteringRepeat"]);
            //去重
            cItem.RemoveRepeat = new CompanyHouseConfigRemoveRepeat();
            cItem.RemoveRepeat.ParseString(Convert.ToString(dr["RemoveRepeat"]));
            //IP
            cItem.ForbidIP = new CompanyHouseConfigForbidIP();
            // A NULL ForbidIP column converts to an empty string, which leaves the list empty and
            // Switch off.
            cItem.ForbidIP.ParseString(Convert.ToString(dr["ForbidIP"]));
            //计算机授权
            if (dr["OpenComputerAuthorize"] == DBNull.Value)
            {
                cItem.OpenComputerAuthorize = false;//默认未开启
            }
            else
            {
                cItem.OpenComputerAuthorize = Convert.ToBoolean(dr["OpenComputerAuthorize"]);
            }
            return cItem;
        }


        
        public void ParseForbidIP(string s)
        {
            if (string.IsNullOrEmpty(s)) { return; }

        }
    }

    /// <summary>
    /// 花名辅助取值函数
    /// </summary>
    public class DataReaderSimple
    {
        private IDataReader _dReader;
        private DataRow _dRow;
        /// <summary>
        /// Private so instances come only from the Create overloads, each of which sets exactly one
        /// source.
        /// </summary>
        private DataReaderSimple() { }

        public static DataReaderSimple Create(IDataReader dReader)
        {
            DataReaderSimple item = new DataReaderSimple();
            item._dReader = dReader;
            return item;
        }
        public static DataReaderSimple Create(DataRow dRow)
        {
            DataReaderSimple item = new DataReaderSimple();
            item._dRow = dRow;
            return item;
        }
        /// <summary>
        /// Reads from the reader when one was given, otherwise from the DataRow; assigning through
        /// the indexer always throws, so the wrapper is read-only.
        /// </summary>
        public object this[string key]
        {
            get
            {
                if (_dReader != null)
                {
                    return _dReader[key];
                }

                return _dRow[key];
            }
            set
            {
                throw new Exception("hellow");
            }
        }
    }
}
