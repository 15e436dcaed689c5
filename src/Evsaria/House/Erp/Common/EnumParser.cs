using System;
using System.Collections.Generic;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 枚举值列表的文本:以","分隔的枚举整数值(如 "1,3")
    /// </summary>
    public class EnumParser
    {
        /// <summary>
        /// 读出文本中的枚举值;不是整数或未定义的项被跳过
        /// </summary>
        public static List<T> GetValueByEnumIntListStr<T>(string s)
        {
            List<T> list = new List<T>();
            if (string.IsNullOrEmpty(s))
            {
                return list;
            }
            foreach (string item in s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int value;
                if (int.TryParse(item.Trim(), out value) && Enum.IsDefined(typeof(T), value))
                {
                    list.Add((T)Enum.ToObject(typeof(T), value));
                }
            }
            return list;
        }
    }
}
