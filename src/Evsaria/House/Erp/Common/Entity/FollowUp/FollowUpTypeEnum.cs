using System.ComponentModel;

namespace Evsaria.House.Erp.Common.Entity.FollowUp
{
    /// <summary>
    /// 跟进类型枚举
    /// </summary>
    public enum FollowUpTypeEnum
    {
        __UnKnown = -1,

        /// <summary>
        /// 0、登记
        /// </summary>
        [Description("登记")]
        Register = 0,

        /// <summary>
        /// 1、实勘
        /// </summary>
        [Description("实勘")]
        FieldView = 1,

        /// <summary>
        /// 2、查看电话
        /// </summary>
        [Description("查看电话")]
        LookTel = 2,

        /// <summary>
        /// 3、去电
        /// </summary>
        [Description("去电")]
        TelTCommunication = 3,

        /// <summary>
        /// 4、面谈
        /// </summary>
        [Description("面谈")]
        FaceToFace = 4,

        /// <summary>
        /// 5、约看
        /// </summary>
        [Description("约看")]
        Reserve = 5,

        /// <summary>
        /// 6、带看
        /// </summary>
        [Description("带看")]
        TakeLook = 6,

        /// <summary>
        /// 7、店面约谈
        /// </summary>
        [Description("店面约谈")]
        Bargain = 7,

        /// <summary>
        /// 8、成交
        /// </summary>
        [Description("成交")]
        Clinch = 8,

        /// <summary>
        /// 50、其他
        /// </summary>
        [Description("其他")]
        Other = 50,
    }
}
