/*
 * Posts the join-company info to the remote service under the action name "Jump" with freshly
 * constructed request args, and reads the response's "Info" entry as a JumpInfo.
 */
using ErpRemotingPost = Evsaria.House.Erp.ErpService;
using Evsaria.House.Erp.Common;
using PridaRel.Entity.Jump;

namespace PridaRel.Client.Remoting
{
    public class JumpRemoting
    {
        public static JumpInfo Jump(JoinCompanyInfo joinCompanyInfo)
        {
            ErpReqArgsV3 erpRemotingArgs = new ErpReqArgsV3();

            ErpRespArgsV3 resp = ErpRemotingPost.PostPool(joinCompanyInfo, "Jump", erpRemotingArgs);

            JumpInfo info = resp.GetData<JumpInfo>("Info");
            return info;
        }
    }
}
