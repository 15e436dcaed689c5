/*
 * Results of declining a company invitation, including a missing invitation.
 */
namespace PridaRel.Entity.User
{
    /// <summary>
    /// 拒绝加入公司的结果
    /// </summary>
    public enum RefuseJoinCompanyResultEnum
    {
        Success = 0,
        ServerError = 1,
        UnExistsInvite = 2,
    }
}
