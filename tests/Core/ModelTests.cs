using Evsaria.House.Erp.Common;
using Partner.Common;
using HouseClient.Collect.Website;
using Xunit;

namespace HouseClient.Tests.Core
{
    /// <summary>
    /// The house model as the first commit's readers and screens use it: an Anjuke rental page read
    /// by AnjukeBrowser_House_Rent_Template1 (GetTitle/GetInfo, ParseFloor, HouseType, HousePayment,
    /// RentType), and the enum synonyms the sites write for one value.
    /// </summary>
    public class ModelTests
    {
        private static HouseData ReadRentPage(params string[] items)
        {
            string html = "<html><body><h1>精装两房</h1><div class=\"rent_info\"><ul>";
            foreach (string item in items)
            {
                html += "<li>" + item + "</li>";
            }
            html += "</ul></div></body></html>";
            HouseData data = new HouseData();
            new AnjukeBrowser_House_Rent_Template1(data, html).SetData();
            return data;
        }

        [Fact]
        public void RentPageFillsPricePaymentLayoutAndRentType()
        {
            HouseData data = ReadRentPage("租金:2100元(押一付三)", "房型:2室1厅1卫 整租", "面积:98平米", "朝向：南北");

            Assert.Equal("精装两房", data.Title);
            Assert.Equal(2100f, data.Price);
            Assert.Equal(1, data.RentData.Payment.DepositNum);
            Assert.Equal(3, data.RentData.Payment.PayNum);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(1, data.HouseType.OfficeCount);
            Assert.Equal(1, data.HouseType.ToiletCount);
            Assert.Equal(98f, data.BuildArea);
            Assert.Equal("南北", data.HouseOri);
            // 整租 is the whole-house letting the edit form shows as rbRentModeAll (RentType != 0).
            Assert.Equal(RentType.All, data.RentData.RentType);
            Assert.NotEqual(0, (int)data.RentData.RentType);
        }

        [Fact]
        public void RentPageWithoutYuanOrClosingBracketIsStillRead()
        {
            HouseData data = ReadRentPage("租金:面议", "房型:2室1厅1卫 整租", "面积:98平米");

            Assert.Equal(0f, data.Price);
            Assert.Equal(2, data.HouseType.RoomCount);
            Assert.Equal(98f, data.BuildArea);

            data = ReadRentPage("租金:2100元(押一付三", "面积:98平米");

            Assert.Equal(2100f, data.Price);
            Assert.Equal(98f, data.BuildArea);
        }

        [Theory]
        [InlineData("楼层:6/18层", 6, 18)]
        [InlineData("楼层：第3层(共18层)", 3, 18)]
        [InlineData("楼层:共6层", 0, 6)]
        [InlineData("楼层:-1/6层", -1, 6)]
        [InlineData("楼层:高层", 0, 0)]
        public void RentPageParsesFloorText(string item, int proFloor, int floorNum)
        {
            HouseData data = ReadRentPage(item);

            Assert.Equal(proFloor, data.HouseFloor.ProFloor);
            Assert.Equal(floorNum, data.HouseFloor.FloorNum);
        }

        [Theory]
        [InlineData(HouseDataType.Rent, "出租")]
        [InlineData(HouseDataType.出租, "出租")]
        [InlineData(HouseDataType.RentType, "出租")]
        [InlineData(HouseDataType.群租, "出租")]
        [InlineData(HouseDataType.Sell, "出售")]
        [InlineData(HouseDataType.二手房, "出售")]
        [InlineData(HouseDataType.SellHouse, "出售")]
        [InlineData(HouseDataType.楼盘表, "出售")]
        [InlineData(HouseDataType.出售出租, "租售")]
        [InlineData(HouseDataType.BothType, "租售")]
        [InlineData(HouseDataType.Buy, "")]
        public void DataTypeSynonymsShareTheirText(HouseDataType type, string text)
        {
            Assert.Equal(text, HouseDataTypeEnumText.GetText(type));
        }

        [Fact]
        public void HouseDataTravelsAsProtobufWithItsParts()
        {
            HouseData data = ReadRentPage("租金:2100元(押一付三)", "房型:2室1厅1卫 整租", "楼层:6/18层");
            data.SubType = HouseDataSubType.不限;
            data.CustomerData.CustomerTel = "13800000000";
            data.AddPictureByHouseImage(new HouseImage { Image = "http://127.0.0.1/a.jpg", ImageType = HouseImageEnum.户型图 });

            HouseData copy = ProtoBufSerializer.FromByteArray<HouseData>(ProtoBufSerializer.ToByteArray(data));

            Assert.Equal(HouseDataSubType.None, copy.SubType);
            Assert.Equal(HouseDataType.Rent, copy.DataType);
            Assert.Equal(2100f, copy.Price);
            Assert.Equal(3, copy.RentData.Payment.PayNum);
            Assert.Equal(RentType.整租, copy.RentData.RentType);
            Assert.Equal(18, copy.HouseFloor.FloorNum);
            Assert.Equal(2, copy.HouseType.RoomCount);
            Assert.Equal("13800000000", copy.CustomerData.CustomerTel);
            Assert.Equal("http://127.0.0.1/a.jpg", Assert.Single(copy.HouseTypeImages).Image);
            Assert.Empty(copy.Images);
        }
    }
}
