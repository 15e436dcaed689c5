/*
 * Protobuf request and response for finding the houses linked to a customer. The request holds the
 * company id and the customer's phone number. The response returns the related house ids and the
 * most recently viewed house.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using ProtoBuf;
using PridaRel.Client.Common;
using PridaRel.Entity.Property.Building;
using PridaRel.Entity.Account;
using Partner.Common;

namespace PridaRel.Entity.House
{
    [ProtoContract]
    public class GetCustomerHouseDataReq
    {
        [ProtoMember(1)]
        public Int32 CompanyId;
        [ProtoMember(2)]
        public String CustomerTel;
    }

    [ProtoContract]
    public class GetCustomerHouseDataResp
    {
        /// <summary>
        /// 客户有关的房源编号列表
        /// </summary>
        [ProtoMember(1)]
        public List<Int32> HouseIdList;
        /// <summary>
        /// 最近查看的房源
        /// </summary>
        [ProtoMember(2)]
        public CompanyHouseData LastHouseData;
    }
}
