/*
 * Protocol Buffers request and response for refusing a company invitation, tagged by company id
 * and user id.
 */
using ProtoBuf;
using Evsaria.House.Erp.Common;

namespace PridaRel.Entity.User
{
    //拒绝邀请
	[ProtoContract]
	public class RefuseJoinCompanyReq
	{
		[ProtoMember(1)]public int CompanyId;
		[ProtoMember(2)]public int UserId;
	}
	[ProtoContract]
	public class RefuseJoinCompanyResp
    {
        [ProtoMember(1)]
        public RefuseJoinCompanyResultEnum Result;
	}
}
