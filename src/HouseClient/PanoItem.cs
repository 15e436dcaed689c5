using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// VR 全景的一个场景：六个面的图片地址。
    /// </summary>
    [ProtoContract]
    public class PanoItem
    {
        [ProtoMember(1)]
        public string Title;
        [ProtoMember(2)]
        public string front;
        [ProtoMember(3)]
        public string back;
        [ProtoMember(4)]
        public string left;
        [ProtoMember(5)]
        public string right;
        [ProtoMember(6)]
        public string top;
        [ProtoMember(7)]
        public string bottom;
    }
}
