using ProtoBuf;

namespace HouseClient.DravoRa
{
    /// <summary>
    /// 云端保存房源的回答：Id 为房源在云端的编号，为 0 表示房源已达上限。
    /// </summary>
    [ProtoContract]
    public class HouseSaveResponse
    {
        [ProtoMember(1)]
        public int Id;
    }
}
