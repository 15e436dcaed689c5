/*
 * Returns the first key/value pair a dictionary's enumerator yields, and throws a plain Exception
 * when the dictionary is empty.
 */
namespace Evsaria.House.Erp.Common
{
    using System;
    using System.Collections.Generic;

    public class DictionaryUtils
    {
        public static KeyValuePair<K, V> GetFirst<K, V>(Dictionary<K, V> dic)
        {
            foreach (var v in dic)
            {
                return v;
            }

            throw new Exception("DictionaryHelper GetFirst error");
        }
    }
}
