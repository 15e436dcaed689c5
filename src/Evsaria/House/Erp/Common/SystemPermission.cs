using System;
using System.Collections.Generic;
using System.Reflection;
using ProtoBuf;
using PridaRel.Entity.Permission;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 系统权限(权限枚举及其编码)
    /// </summary>
    [ProtoContract]
    public class SystemPermission
    {
        [ProtoMember(1)]
        public SystemPermissionEnum SystemPermissionEnum;
        /// <summary>
        /// 权限编码,如 M01、B001
        /// </summary>
        [ProtoMember(2)]
        public string SytemPermissionCode;

        private static List<SystemPermission> _list = null;

        /// <summary>
        /// 全部系统权限,由SystemPermissionEnum各项上的编码生成
        /// </summary>
        public static List<SystemPermission> List
        {
            get
            {
                if (_list == null)
                {
                    List<SystemPermission> list = new List<SystemPermission>();
                    foreach (FieldInfo field in typeof(SystemPermissionEnum).GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        SystemPermission sp = new SystemPermission();
                        sp.SystemPermissionEnum = (SystemPermissionEnum)field.GetValue(null);
                        object[] attrs = field.GetCustomAttributes(typeof(SystemPermissionAAttribute), false);
                        if (attrs.Length > 0)
                        {
                            sp.SytemPermissionCode = ((SystemPermissionAAttribute)attrs[0]).Code;
                        }
                        list.Add(sp);
                    }
                    _list = list;
                }
                return _list;
            }
        }

        public static SystemPermission GetSystemPermission(SystemPermissionEnum systemPermissionEnum)
        {
            foreach (SystemPermission sp in List)
            {
                if (sp.SystemPermissionEnum == systemPermissionEnum)
                {
                    return sp;
                }
            }
            return null;
        }
    }
}
