using ProtoBuf;

namespace HouseClient
{
    /// <summary>
    /// 房源图片：网上地址（Image）、本地文件（LocalImage）和类型（室内、户型、小区）。
    /// </summary>
    [ProtoContract]
    public class HouseImage
    {
        [ProtoMember(1)]
        public int Id;
        /// <summary>图片地址</summary>
        [ProtoMember(2)]
        public string Image;
        [ProtoMember(3)]
        public HouseImageEnum ImageType;
        [ProtoMember(4)]
        public string Title;
        /// <summary>本地图片文件</summary>
        [ProtoMember(5)]
        public string LocalImage;
        [ProtoMember(6)]
        public string Md5;
        /// <summary>公司版：尚未上传的新图片</summary>
        [ProtoMember(7)]
        public bool IsNewPic;
    }
}
