namespace PridaRel.Common
{
    /// <summary>
    /// 客户端类型
    /// </summary>
    public enum ClientTypeEnum
    {
        /// <summary>
        /// 电脑
        /// </summary>
        Computer = 0,
        /// <summary>
        /// 手机
        /// </summary>
        Mobile = 1,
    }

    /// <summary>
    /// 客户端设备类型
    /// </summary>
    public enum ClientEquipmentTypeEnum
    {
        /// <summary>
        /// 电脑
        /// </summary>
        Computer = 0,
        /// <summary>
        /// 手机：Unity_Android
        /// </summary>
        MobilePhoneAndroid = 1,
        /// <summary>
        /// 手机：Unity_Iphone
        /// </summary>
        MobilePhoneApple = 2,
        /// <summary>
        /// PAD：Unity_Android
        /// </summary>
        PadAndroid = 3,
        /// <summary>
        /// PAD：Unity_Iphone
        /// </summary>
        PadApple = 4
    }
}
