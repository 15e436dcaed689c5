/*
 * An obsolete ProtoBuf request carrying a company id as member 1.
 */
#region using
using System;
using PridaRel.Common;
using ProtoBuf;

#endregion
namespace PridaRel.Entity.Company
{
    [ProtoContract]
    [Obsolete]
    public class GetCompanyHouseConfigReq 
    {
       [ProtoMember(1)]
        public int CompanyId;
    }
}
