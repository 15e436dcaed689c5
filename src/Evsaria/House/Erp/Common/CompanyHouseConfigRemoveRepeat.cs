using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using PridaRel.Entity.Company;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 去重剔除方式:各类房源按哪些字段判断重复
    /// </summary>
    [ProtoContract()]
    public class CompanyHouseConfigRemoveRepeat
    {
        [ProtoMember(1)]
        public List<CompanyHouseConfig_RemoveRepeat_HouseEnum> House;//住宅
        [ProtoMember(2)]
        public List<CompanyHouseConfig_RemoveRepeat_OfficeEnum> Office;//写字楼
        [ProtoMember(3)]
        public List<CompanyHouseConfig_RemoveRepeat_ShopEnum> Shop;//商铺
        [ProtoMember(4)]
        public List<CompanyHouseConfig_RemoveRepeat_OtherEnum> Other;//其它
        public CompanyHouseConfigRemoveRepeat()
        {
            House = new List<CompanyHouseConfig_RemoveRepeat_HouseEnum>();
            Office = new List<CompanyHouseConfig_RemoveRepeat_OfficeEnum>();
            Shop = new List<CompanyHouseConfig_RemoveRepeat_ShopEnum>();
            Other = new List<CompanyHouseConfig_RemoveRepeat_OtherEnum>();
        }

        /// <summary>
        /// 读取存储的字符串:JSON对象,每类一个键,值为以";"分隔的字段名
        /// </summary>
        public void ParseString(string s)
        {
            House.Clear();
            Office.Clear();
            Shop.Clear();
            Other.Clear();
            if (string.IsNullOrEmpty(s)) { return; }
            Hashtable ht = HouseClient.JSON.JsonDecode(s) as Hashtable;
            if (ht == null) { return; }
            ParseList(ht, "House", House);
            ParseList(ht, "Office", Office);
            ParseList(ht, "Shop", Shop);
            ParseList(ht, "Other", Other);
        }

        private static void ParseList<T>(Hashtable ht, string key, List<T> list)
        {
            if (!ht.Contains(key) || ht[key] == null) { return; }
            string[] ss = ht[key].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sItem in ss)
            {
                if (Enum.IsDefined(typeof(T), sItem))
                {
                    T item = (T)Enum.Parse(typeof(T), sItem);
                    if (!list.Contains(item)) { list.Add(item); }
                }
            }
        }
    }
}
