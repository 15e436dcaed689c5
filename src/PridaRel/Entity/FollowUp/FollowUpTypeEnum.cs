using System.ComponentModel;

namespace PridaRel.Entity.FollowUp
{
    /// <summary>
    /// 跟进的类型 或 阶段
    /// </summary>
    public enum FollowUpTypeEnum
    {
        /// <summary>
        /// 登记
        /// </summary>
        [Description("登记")]
        Register = 0,
        /// <summary>
        /// 实勘
        /// </summary>
        [Description("实勘")]
        FieldView = 1,
        /// <summary>
        /// 查看电话
        /// </summary>
        [Description("查看电话")]
        LookTel = 2,
        /// <summary>
        /// 致电
        /// </summary>
        [Description("去电")]
        TelTCommunication = 3,
        /// <summary>
        /// 面谈  
        /// </summary>
        [Description("面谈")]
        FaceToFace = 4,
        /// <summary>
        /// 约看
        /// </summary>
        [Description("约看")]
        Reserve = 5,
        /// <summary>
        /// 带看
        /// </summary>
        [Description("带看")]
        TakeLook = 6,
        /// <summary>
        /// 店面约谈
        /// </summary>
        [Description("店面约谈")]
        Bargain = 7,
        /// <summary>
        /// 成交
        /// </summary>
        [Description("成交")]
        Clinch = 8,
        /// <summary>
        /// 其他
        /// </summary>
        [Description("其他")]
        Other = 50,
    }
}
