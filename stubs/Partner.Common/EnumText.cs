// Stands for Partner.Common.EnumText of the outside Partner library: the display text of an enum
// value, taken from its [Description] (the value's name where it has none).
using System;
using System.ComponentModel;
using System.Reflection;

namespace Partner.Common
{
    public static class EnumText
    {
        public static string Get<T>(T value)
        {
            string name = Enum.GetName(value.GetType(), value);
            if (name == null)
            {
                return value.ToString();
            }
            FieldInfo field = value.GetType().GetField(name);
            DescriptionAttribute desc = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return desc != null ? desc.Description : name;
        }
    }
}
