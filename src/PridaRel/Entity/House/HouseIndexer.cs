/*
 * Defines the private/public listing enum and a helper that maps each value to its Chinese display
 * label.
 */
using System.Runtime.Serialization.Formatters.Binary;
using ProtoBuf;
using PridaRel.Entity.Property.Building;

namespace PridaRel.Entity.House
{
    /// <summary>
    /// 公盘，私盘枚举
    /// </summary>
    public enum PubPrivStatusEnum
    {
        /// <summary>
        /// 私盘
        /// </summary>
        Private,
        /// <summary>
        /// 公盘
        /// </summary>
        Public
    }

    /// <summary>
    /// 枚举辅助类
    /// </summary>
    public class PubPrivStatusEnumHelper
    {
        public static string GetText(PubPrivStatusEnum status)
        {
            switch (status)
            {
                case PubPrivStatusEnum.Private:
                    return "私盘";
                case PubPrivStatusEnum.Public:
                    return "公盘";
                // A value outside the two members, such as (PubPrivStatusEnum)2, gives an empty
                // label.
                default:
                    return "";
            }
        }
    }
}
