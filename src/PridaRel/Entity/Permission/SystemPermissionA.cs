/*
 * Attribute that tags each SystemPermissionEnum member with its permission level, code and
 * optional introduction text.
 */
using System;
using System.Linq;
using ErpCommon.Entity;

namespace PridaRel.Entity.Permission
{
    [AttributeUsage(AttributeTargets.All)]
    public class SystemPermissionA : Attribute
    {
        public SystemPermissionLevelEnum Level { get; set; }
        public String Code { get; set; }
        public String Introduction { get; set; }
    }
}
