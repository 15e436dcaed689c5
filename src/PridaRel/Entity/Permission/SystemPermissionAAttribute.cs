/*
 * Attribute that tags code elements with a system permission, carrying a level, a permission code
 * and an optional description. Values are given either through the two-argument constructor or as
 * named property assignments in attribute syntax.
 */
using System;
using System.Web;

namespace PridaRel.Entity.Permission
{
    /// <summary>
    /// Attribute类，用于系统权限的权限编码
    /// </summary>
    public class SystemPermissionAAttribute : Attribute
    {
        /// <summary>
        /// 权限约束级别-权限的用户级-系统级-城市级
        /// </summary>
        private SystemPermissionLevelEnum _level;

        /// <summary>
        /// 权限约束级别
        /// </summary>
        public SystemPermissionLevelEnum Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// 权限编码
        /// </summary>
        private string _code;

        /// <summary>
        /// 权限编码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// 权限描述
        /// </summary>
        private string _introduction;

        /// <summary>
        /// 权限描述
        /// </summary>
        public string Introduction
        {
            get { return _introduction; }
            set { _introduction = value; }
        }

        /// <summary>
        /// With this constructor, attribute syntax sets everything through named arguments, and
        /// Level keeps the enum's default value if it is not named.
        /// </summary>
        public SystemPermissionAAttribute()
        { }

        /// <summary>
        /// Introduction is not a parameter, so it stays null unless it is added as a named
        /// argument, e.g. Introduction = "...".
        /// </summary>
        public SystemPermissionAAttribute(SystemPermissionLevelEnum level, string code)
        {
            this.Level = level;
            this.Code = code;
        }
    }
}
