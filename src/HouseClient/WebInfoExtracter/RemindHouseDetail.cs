using ProtoBuf;

namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 房源概要：都以网页上的文字保存，由 PerDataExtracter 再解析成 HouseData 的字段。
    /// </summary>
    [ProtoContract]
    public class RemindHouseDetail
    {
        [ProtoMember(1)]
        public string Title;

        /// <summary>价格（售价为万元，租金为元/月）</summary>
        [ProtoMember(2)]
        public string Price;

        /// <summary>户型，如 3室2厅1卫</summary>
        [ProtoMember(3)]
        public string OtherHouseType;

        /// <summary>建筑面积（平米）</summary>
        [ProtoMember(4)]
        public string Area;

        /// <summary>楼层，如 5/18</summary>
        [ProtoMember(5)]
        public string Floor;

        /// <summary>小区名称</summary>
        [ProtoMember(6)]
        public string CommName;

        [ProtoMember(7)]
        public string AreaName;

        [ProtoMember(8)]
        public string Address;

        [ProtoMember(9)]
        public string FitmentType;

        [ProtoMember(10)]
        public string Content;

        /// <summary>联系人</summary>
        [ProtoMember(11)]
        public string Contacter;

        [ProtoMember(12)]
        public string ContacterTel;

        /// <summary>电话是图片时的图片网址</summary>
        [ProtoMember(13)]
        public string ContacterTelImgUrl;

        /// <summary>区域，如 鹿城</summary>
        [ProtoMember(14)]
        public string Wymc;

        public static RemindHouseDetail Create(HouseData data)
        {
            RemindHouseDetail detail = new RemindHouseDetail();
            detail.Title = data.Title;
            detail.Price = data.Price > 0 ? data.Price.ToString() : string.Empty;
            detail.OtherHouseType = data.HouseType != null ? data.HouseType.ToString() : string.Empty;
            detail.Area = data.BuildArea > 0 ? data.BuildArea.ToString() : string.Empty;
            detail.Floor = data.HouseFloor != null ? data.HouseFloor.ToString() : string.Empty;
            detail.Wymc = data.Wymc;
            detail.CommName = data.CommName;
            detail.AreaName = data.AreaName;
            detail.Address = data.Address;
            detail.FitmentType = data.FitmentType;
            detail.Content = data.Content;
            if (data.CustomerData != null)
            {
                detail.Contacter = data.CustomerData.Customer;
                detail.ContacterTel = data.CustomerData.CustomerTel;
                detail.ContacterTelImgUrl = data.CustomerData.CustomerTelImgUrl;
            }
            return detail;
        }
    }
}
