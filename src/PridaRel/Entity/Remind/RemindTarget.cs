/*
 * Turns a reminder's audience into a JSON string and back, and expands it into target rows. The
 * audience is a whole-company flag, a set of store ids and a set of user ids. ToJson writes the
 * flag and both id lists as comma-joined strings. ToStruct reads them back with defaults for
 * anything missing. RemindTarget.Create then turns the parsed audience into one row per target,
 * using -1 as the wildcard for the store or user side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Evsaria.House.Erp.Common;
using System.Data.SqlClient;
using Evsaria.House.Erp.Common.Entity.Remind;
using Partner.Common;
using HouseClient;

namespace PridaRel.Entity.Remind
{
    public class RemindTargetConvert
    {
        /// <summary>
        /// Builds the JSON by string concatenation. The flag is written through bool's ToString as
        /// "True" or "False" inside quotes. For example, false, stores [3,5] and no users give
        /// "allCompany":"False","stores":"3,5","users":"" with whitespace around them.
        /// </summary>
        public static string ToJson(bool allCompany,List<int> storeIdList, List<int> userIdList)
        {
            List<string> strIdstoreIdList = new List<string>();
            foreach(int id in storeIdList)
            {
                strIdstoreIdList.Add(id.ToString());
            }
            List<string> strIduserIdList = new List<string>();
            foreach(int id in userIdList)
            {
                strIduserIdList.Add(id.ToString());
            }

            return @"{
                        ""allCompany"":""" + allCompany + @""",
                        ""stores"": """ + string.Join(",", strIdstoreIdList.ToArray()) + @""",
                        ""users"":""" + string.Join(",", strIduserIdList.ToArray()) + @"""
                        }";
        }

        /// <summary>
        /// The outputs start as false and as empty lists, so any key that is missing or empty
        /// leaves its default in place.
        /// </summary>
        public static void ToStruct(string json, out bool allCompany, out List<int> storeIdList, out List<int> userIdList)
        {
            //默认
            allCompany = false;
            storeIdList = new List<int>();
            userIdList = new List<int>();

            //强转
            Hashtable ts = JSON.JsonDecode(json) as Hashtable;
            HashtableConvert ht = new HashtableConvert(ts);

            //处理
            allCompany = ht.GetBool("allCompany");
            string tr=null;
            string[] arr=null;

            tr = ht.GetString("stores");
            // Empty entries are dropped before conversion, so "3,,5" gives [3, 5]. Each piece goes
            // through ConvertUtils.ToInt.
            if (!string.IsNullOrEmpty(tr))
            {
                arr=tr.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
                foreach(string it in arr)
                {
                    storeIdList.Add(ConvertUtils.ToInt(it));
                }
            }

            tr = ht.GetString("users");
            if (!string.IsNullOrEmpty(tr))
            {
                arr = tr.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string it in arr)
                {
                    userIdList.Add(ConvertUtils.ToInt(it));
                }
            }
        }

    }

    public class RemindTarget
    {
        /// <summary>
        /// 公司id
        /// </summary>
        public int CompanyId;
        /// <summary>
        /// 提醒ID
        /// </summary>
        public int RemindId;
        /// <summary>
        /// 提醒范围--门店ID
        /// -1表示所有公司
        /// </summary>
        public int TargetStoreId;
        /// <summary>
        /// 提醒范围--业务员ID
        /// -1表示指定到门店
        /// </summary>
        public int TargetUserId;

        /// <summary>
        /// Reads the four columns through ConvertUtils.To from a DataReaderSimple row.
        /// </summary>
        public static RemindTarget Create(DataReaderSimple dr)
        {
            RemindTarget info = new RemindTarget();
            info.CompanyId = ConvertUtils.To<int>(dr["CompanyId"]);
            info.RemindId = ConvertUtils.To<int>(dr["RemindId"]);
            info.TargetStoreId = ConvertUtils.To<int>(dr["TargetStoreId"]);
            info.TargetUserId = ConvertUtils.To<int>(dr["TargetUserId"]);
            return info;
        }

        public static List<RemindTarget> Create(RemindInfo info)
        {
            // These initial values are replaced by ToStruct's out parameters.
            bool allCompany=false;
            List<int> storeIdList = new List<int> ();
            List<int> userIdList = new List<int>();

            //强转
            RemindTargetConvert.ToStruct(info.Target,out allCompany,out storeIdList,out userIdList);

            List<RemindTarget> list = new List<RemindTarget>();
            //所有门店

            if (allCompany)
            {
                // The whole-company row sets both ids to -1.
                list.Add(new RemindTarget { CompanyId = info.CompanyId, RemindId = info.RemindId, TargetStoreId =-1, TargetUserId = -1 });
            }
            if (storeIdList.Count > 0)
            {
                foreach (int t in storeIdList)
                {
                    // One row per store, with the user side set to -1.
                    list.Add(new RemindTarget { CompanyId = info.CompanyId, RemindId = info.RemindId, TargetStoreId = t, TargetUserId = -1 });
                }

            }
            if (userIdList.Count > 0)
            {
                foreach (int t in userIdList)
                {
                    // One row per user, with the store side set to -1. For example, whole company
                    // plus store 3 plus user 7 gives three rows: (-1,-1), (3,-1) and (-1,7).
                    list.Add(new RemindTarget { CompanyId = info.CompanyId, RemindId = info.RemindId, TargetStoreId = -1, TargetUserId = t });
                }
            }
            return list;
        }
    }
}
