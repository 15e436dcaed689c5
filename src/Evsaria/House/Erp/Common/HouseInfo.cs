/*
 * House enums for urgency level, public or private status, and listing source with Description
 * labels.
 */
using Partner.Common;
using ProtoEntity = global::ProtoBuf.ProtoContractAttribute;
using ProtoMember = global::ProtoBuf.ProtoMemberAttribute;
using ProtoEnum = global::ProtoBuf.ProtoEnumAttribute;
using ProtoIgnore = global::ProtoBuf.ProtoIgnoreAttribute;

namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// Numbered by position, from Ordinary 0 to Hurry 2.
    /// </summary>
    public enum HouseLevelEnum
    {
        /// <summary>
        /// 一般
        /// </summary>
        Ordinary,
        /// <summary>
        /// 较高
        /// </summary>
        HighGrade,
        /// <summary>
        /// 急
        /// </summary>
        Hurry
    }

    public enum PubPrivStatusEnum
    {
        /// <summary>
        /// Private and Public are 0 and 1; all is -1, so it never collides with either.
        /// </summary>
        Private = 0,
        Public = 1,
        all = -1
    }

    /// <summary>
    /// Numbered by declaration order, from Crawl 0 to Allot 4, so inserting a member shifts the
    /// numbers after it.
    /// </summary>
    public enum SourceEnum
    {
        [System.ComponentModel.Description("网络")]
        Crawl,
        [System.ComponentModel.Description("扫楼")]
        SweepTheFloor,
        [System.ComponentModel.Description("到店")]
        ToStore,
        [System.ComponentModel.Description("开发")]
        Develop,
        [System.ComponentModel.Description("分配")]
        Allot
    }
}
