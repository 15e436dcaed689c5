/*
 * Protobuf request and reply types for pushing changes: the request lists rented-house records to
 * update and to delete, and the reply lists pairs of an int client key and a string server key.
 */
using System.Collections.Generic;
using ProtoBuf;


namespace HouseClient.HouseManage.Rented
{
    [ProtoContract]
    public class UpdateArgs
    {
        [ProtoMember(1)]
        public List<RentedHouseInfo> UpdateList = new List<RentedHouseInfo>();
        [ProtoMember(2)]
        public List<RentedHouseInfo> DeleteList = new List<RentedHouseInfo>();
    }

    [ProtoContract]
    public class UpdateResult
    {
        [ProtoMember(1)]
        public List<RentedKeyPair> AddResultList = new List<RentedKeyPair>();
    }

    [ProtoContract]
    public class RentedKeyPair
    {
        [ProtoMember(1)]
        public int ClientKey;
        [ProtoMember(2)]
        public string ServerKey;

        /// <summary>
        /// protobuf-net uses this parameterless constructor to create instances while
        /// deserializing.
        /// </summary>
        public RentedKeyPair() { }
        public RentedKeyPair(int ck, string sk)
        {
            ClientKey = ck;
            ServerKey = sk;
        }
    }
}
