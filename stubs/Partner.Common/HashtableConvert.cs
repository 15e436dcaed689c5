// Stands for Partner.Common.HashtableConvert of the outside Partner library: a Hashtable of named
// values (a JSON row, a call's arguments) read back as typed values.
using System;
using System.Collections;

namespace Partner.Common
{
    public class HashtableConvert
    {
        private Hashtable _table;

        public HashtableConvert()
            : this(null)
        {
        }

        public HashtableConvert(Hashtable table)
        {
            _table = table ?? new Hashtable();
        }

        /// <summary>
        /// The table the values live in; setting it shares another table.
        /// </summary>
        public Hashtable HTable
        {
            get { return _table; }
            set { _table = value ?? new Hashtable(); }
        }

        public void Set(string key, object value)
        {
            _table[key] = value;
        }

        public T Get<T>(string key)
        {
            return Get<T>(key, ConvertUtils.To<T>(null));
        }

        /// <summary>
        /// The value under the key as T; defaultValue when the key is missing or null.
        /// </summary>
        public T Get<T>(string key, T defaultValue)
        {
            object value = _table[key];
            if (value == null || value is DBNull)
            {
                return defaultValue;
            }
            return ConvertUtils.To<T>(value);
        }

        public int GetInt(string key)
        {
            return Get<int>(key);
        }

        public string GetString(string key)
        {
            return Get<string>(key);
        }

        public bool GetBool(string key)
        {
            return Get<bool>(key);
        }

        public DateTime GetDateTime(string key)
        {
            return Get<DateTime>(key);
        }
    }
}
