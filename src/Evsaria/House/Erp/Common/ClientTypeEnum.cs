/*
 * Kinds of client; ErpReqArgsV3 stores the numeric value under the "CT" key.
 */
namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 客户端类型
    /// </summary>
    public enum ClientTypeEnum
    {
        Computer = 0,
        MobilePhoneAndroid = 1,
        MobilePhoneApple = 2,
        PadAndroid = 3,
        PadApple = 4
    }
}
