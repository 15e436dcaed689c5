// Stands for Partner.Common.ObjectHelper of the outside Partner library: names of types for logs.
using System;

namespace Partner.Common
{
    public static class ObjectHelper
    {
        /// <summary>
        /// The type's name, with its namespace when fullName is true.
        /// </summary>
        public static string GetTypeName(Type type, bool fullName)
        {
            return fullName ? type.FullName : type.Name;
        }
    }
}
