using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HouseClientActions;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The house records in the local database: save, search, the recycle bin, export and import,
    /// follow-ups.
    /// </summary>
    public class DbHouseTests
    {
        [Fact]
        public void SaleAndRentHousesAreSavedWithTheirPhotosAndReadBack()
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseData sale = user.House(HouseDataType.Sell, "阳光花园精装两房", user.Photo(Color.Red), user.Photo(Color.Green));
                HouseData rent = user.House(HouseDataType.Rent, "阳光花园整租两房", user.Photo(Color.Blue));
                rent.RentData.Payment = new HousePayment();
                rent.RentData.Payment.DepositNum = 1;
                rent.RentData.Payment.PayNum = 3;
                int saleId = HouseDbHelper.SaveHouseData(sale);
                int rentId = HouseDbHelper.SaveHouseData(rent);

                List<HouseData> sales = HouseDbHelper.GetHouseList(HouseDataType.Sell, null);
                Assert.Single(sales);
                Assert.Equal(saleId, sales[0].DbId);
                Assert.Equal("阳光花园精装两房", sales[0].Title);
                Assert.Equal(2, sales[0].Images.Count);
                foreach (HouseImage img in sales[0].Images)
                {
                    Assert.True(img.Id > 0);
                    Assert.StartsWith(Path.Combine(DBKey.Default.ImagePath, saleId.ToString()), img.LocalImage);
                    Assert.True(File.Exists(img.LocalImage));
                }

                HouseData back = HouseDbHelper.GetHouseData(rentId);
                Assert.Equal(HouseDataType.Rent, back.DataType);
                Assert.Equal(4500f, back.Price);
                Assert.Equal(3, back.RentData.Payment.PayNum);
                Assert.Single(back.Images);
                Assert.True(((Bitmap)ImageDeal.GetImageFromFile(back.Images[0].LocalImage)).GetPixel(250, 200).B > 200);

                // An edit keeps the DbId and the copied photos.
                back.Price = 4800;
                HouseDbHelper.SaveHouseData(back);
                Assert.Equal(4800f, HouseDbHelper.GetHouseData(rentId).Price);
                Assert.Single(HouseDbHelper.GetHouseList(HouseDataType.Rent, null));
            }
        }

        [Theory]
        [InlineData("精装", 1)]
        [InlineData("阳光花园", 2)]
        [InlineData("ES001", 1)]
        [InlineData("没有这个", 0)]
        public void SearchFindsByTitleCompoundOrCode(string key, int count)
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseData a = user.House(HouseDataType.Sell, "阳光花园精装两房");
                a.UserDefineCode = "ES001";
                HouseDbHelper.SaveHouseData(a);
                HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园毛坯三房"));
                Assert.Equal(count, HouseDbHelper.GetHouseList(HouseDataType.Sell, key).Count);
            }
        }

        [Fact]
        public void ADeletedHouseGoesToTheRecycleBinAndIsRestoredFromIt()
        {
            using (DbTestUser user = new DbTestUser())
            {
                int id = HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园精装两房", user.Photo(Color.Red)));
                HouseDbHelper.Delete(id);
                Assert.Empty(HouseDbHelper.GetHouseList(HouseDataType.Sell, null));

                int refreshed = 0;
                using (DelHouseManage bin = new DelHouseManage())
                {
                    bin.Initial(null, delegate { refreshed++; });
                    bin.Show();
                    ListView list = (ListView)bin.Controls.Find("lvHouse", true)[0];
                    Assert.Single(list.Items);
                    list.Items[0].Checked = true;
                    ((Button)bin.Controls.Find("btnRestore", true)[0]).PerformClick();
                    Assert.Empty(list.Items);
                    bin.Close();
                }
                Assert.Equal(1, refreshed);
                List<HouseData> back = HouseDbHelper.GetHouseList(HouseDataType.Sell, null);
                Assert.Single(back);
                Assert.True(File.Exists(back[0].Images[0].LocalImage));

                // Removing for good takes the photos with it.
                HouseDbHelper.Remove(id);
                Assert.Null(HouseDbHelper.GetHouseData(id));
                Assert.False(Directory.Exists(Path.Combine(DBKey.Default.ImagePath, id.ToString())));
            }
        }

        [Fact]
        public void ExportedHousesAreImportedAgainAsNewHousesWithPhotos()
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园精装两房", user.Photo(Color.Red), user.Photo(Color.Green)));
                HouseDbHelper.SaveHouseData(user.House(HouseDataType.Rent, "阳光花园整租两房", user.Photo(Color.Blue)));
                List<HouseData> all = HouseDbHelper.GetHouseList(HouseDataType.Sell, null);
                all.AddRange(HouseDbHelper.GetHouseList(HouseDataType.Rent, null));
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hbk");
                try
                {
                    HouseMainHelper.Export(all, file);
                    Assert.Equal(2, HouseMainHelper.Import(file));
                }
                finally
                {
                    File.Delete(file);
                }
                List<HouseData> sales = HouseDbHelper.GetHouseList(HouseDataType.Sell, null);
                Assert.Equal(2, sales.Count);
                Assert.NotEqual(sales[0].DbId, sales[1].DbId);
                Assert.Equal(sales[1].Title, sales[0].Title);
                Assert.Equal(2, sales[0].Images.Count);
                Assert.StartsWith(Path.Combine(DBKey.Default.ImagePath, sales[0].DbId.ToString()), sales[0].Images[0].LocalImage);
                Assert.True(File.Exists(sales[0].Images[1].LocalImage));
                Assert.Equal(2, HouseDbHelper.GetHouseList(HouseDataType.Rent, null).Count);
            }
        }

        [Fact]
        public void FollowUpsAreSavedLocallyAndListedNewestFirst()
        {
            using (DbTestUser user = new DbTestUser())
            {
                int id = HouseDbHelper.SaveHouseData(user.House(HouseDataType.Sell, "阳光花园精装两房"));
                foreach (string content in new string[] { "业主同意降价", "带客看房" })
                {
                    HouseFollowUpAddArgs args = new HouseFollowUpAddArgs();
                    args.HouseFollowUp = new HouseFollowUp();
                    args.HouseFollowUp.HouseId = id;
                    args.HouseFollowUp.Type = "电话沟通";
                    args.HouseFollowUp.Content = content;
                    args.HouseFollowUp.Time = DateTime.Now.AddMinutes(content == "带客看房" ? 1 : 0);
                    Assert.Equal(200, HouseFollowUpM.SaveHouseFollowUp(args).Code);
                }
                HouseFollowUpSearchArgs search = new HouseFollowUpSearchArgs();
                search.HouseId = id;
                HouseFollowUpSearchResult result = HouseFollowUpM.GetHouseFollowUpList(search);
                Assert.Equal(2, result.List.Count);
                Assert.Equal("带客看房", result.List[0].Content);
            }
        }
    }
}
