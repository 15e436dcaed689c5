/*
 * Result of a company-update notification: success (0) or server error (1).
 */
namespace PridaRel.Entity.Company
{
    /// <summary>
    /// 公司修改通知，的结果
    /// </summary>
    public enum UpdateCompanyInfoNotifyResultEnum
    {
        Success = 0,
        ServerError = 1
    }
}
