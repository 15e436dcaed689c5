/*
 * Review states for a computer's authorization, each with a Description label: waiting 0, granted
 * 1, refused 2.
 */
using Partner.Common;
using System.ComponentModel;
namespace Evsaria.House.Erp.Common.Entity.Company
{
    public enum ComputerAuthorizeStatusEnum
    {
        [Description("待审核")]
        WaitReview = 0,
        [Description("已授权")]
        Pass = 1,
        [Description("已禁止")]
        Refuse = 2
    }
}
