/*
 * Protobuf request and response messages for creating a store: the request carries a CompanyInfo
 * and the response a CreateCompanyResultEnum, each as field 1, and both are marked obsolete.
 */
using System;
using ProtoBuf;
using HouseCommon;
using Partner.Common.Protobuf;

namespace Evsaria.House.Erp.Common
{
    #region 创建门店

    /// <summary>
    /// 创建门店
    /// </summary>
    [ProtoContract]
    [Obsolete]
    public class CreateCompanyInfoReq
    {
        /// <summary>
        /// Field number 1 is the wire tag, so changing it would stop existing encoded messages from
        /// decoding into this field.
        /// </summary>
        [ProtoMember(1)]
        public CompanyInfo CompanyInfo;
    }

    /// <summary>
    /// 创建门店
    /// </summary>
    [Obsolete]
    [ProtoContract]
    public class CreateCompanyInfoResp
    {
        /// <summary>
        /// 创建门店结果
        /// </summary>
        [ProtoMember(1)]
        public CreateCompanyResultEnum Result;
    }
    #endregion
}
