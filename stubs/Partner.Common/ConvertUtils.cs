// Stands for Partner.Common.ConvertUtils of the outside Partner library: loose conversion of database
// and JSON values (strings, numbers, DBNull, JSON tokens) to the types the callers want; also as
// extensions (value.To<T>(), value.ToInt() ...).
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace Partner.Common
{
    public static class ConvertUtils
    {
        /// <summary>
        /// The smallest date the program stores; a date at or below it means "none".
        /// </summary>
        public static readonly DateTime MinDateTime = new DateTime(2000, 1, 1);

        public static T To<T>(this object value)
        {
            return (T)To(value, typeof(T));
        }

        public static T ToEnum<T>(this object value)
        {
            return To<T>(value);
        }

        public static int ToInt(this object value)
        {
            return To<int>(value);
        }

        public static DateTime ToDateTime(this object value)
        {
            return To<DateTime>(value);
        }

        /// <summary>
        /// Each item's text, in order.
        /// </summary>
        public static List<string> ToStringList<T>(this IEnumerable<T> items)
        {
            List<string> list = new List<string>();
            foreach (T item in items)
            {
                list.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
            }
            return list;
        }

        public static string ToString(object value)
        {
            return To<string>(value);
        }

        public static bool IsEnumDefined<T>(object value)
        {
            return value != null && Enum.IsDefined(typeof(T), Enum.ToObject(typeof(T), Convert.ToInt64(value, CultureInfo.InvariantCulture)));
        }

        public static string ToDateTimeToYYYYMMDDString(DateTime dt)
        {
            return dt.ToString("yyyy.MM.dd");
        }

        /// <summary>
        /// Converts a value to the type asked for; null, DBNull and values that can't be read give the
        /// type's default (MinDateTime for dates, "" for strings).
        /// </summary>
        public static object To(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            JValue jv = value as JValue;
            if (jv != null)
            {
                value = jv.Value;
            }
            if (value is JToken)
            {
                return ((JToken)value).ToObject(type);
            }
            if (value == null || value is DBNull)
            {
                return Default(type);
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            try
            {
                if (target == typeof(string))
                {
                    return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                string s = value as string;
                if (target.IsEnum)
                {
                    if (s != null)
                    {
                        return Enum.Parse(target, s.Trim(), true);
                    }
                    return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                }
                if (target == typeof(bool) && s != null)
                {
                    s = s.Trim();
                    return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
                }
                if (target == typeof(DateTime) && s != null)
                {
                    return DateTime.Parse(s, CultureInfo.InvariantCulture);
                }
                if (target == typeof(Guid))
                {
                    return new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                if (s != null && s.Trim().Length == 0)
                {
                    return Default(type);
                }
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return Default(type);
            }
            catch (InvalidCastException)
            {
                return Default(type);
            }
            catch (OverflowException)
            {
                return Default(type);
            }
            catch (ArgumentException)
            {
                return Default(type);
            }
        }

        private static object Default(Type type)
        {
            if (type == typeof(string))
            {
                return string.Empty;
            }
            if (type == typeof(DateTime))
            {
                return MinDateTime;
            }
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
