using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using HouseCommon;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// A signed-in user of its own for each test (so each test has its own user folder and house
    /// database; the folders stay, as the program's settings keep the first user's folder), and
    /// photo files to add to houses.
    /// </summary>
    public class DbTestUser : IDisposable
    {
        public DbTestUser()
            : this(DateTime.Now.AddYears(-1))
        {
        }

        public DbTestUser(DateTime registerTime)
        {
            HouseGlobal.CurrentUser = new LoginUser();
            HouseGlobal.CurrentUser.UserId = 1001;
            HouseGlobal.CurrentUser.UserName = "test_" + Guid.NewGuid().ToString("N");
            HouseGlobal.CurrentUser.DisplayName = "张三";
            HouseGlobal.CurrentUser.MobileNO = "13800001111";
            HouseGlobal.CurrentUser.City = "上海";
            HouseGlobal.CurrentUser.StoreName = "测试门店";
            HouseGlobal.CurrentUser.CompanyName = "测试公司";
            HouseGlobal.CurrentUser.SaveModel = HouseSaveMode.Local;
            HouseGlobal.CurrentUser.RegisterTime = registerTime;
            HouseGlobal.CurrentUser.PostVipDate = DateTime.Now.AddDays(-1);
            HouseGlobal.SrvDateTime = DateTime.Now;
            Directory.CreateDirectory(Path.Combine(CityManager.CurrentPath, "temp"));
        }

        /// <summary>
        /// A 500*400 photo of one colour in the user's folder.
        /// </summary>
        public string Photo(Color color)
        {
            string file = Path.Combine(CityManager.UserPath, Guid.NewGuid().ToString("N") + ".jpg");
            using (Bitmap bmp = new Bitmap(500, 400))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(color);
                }
                bmp.Save(file, ImageFormat.Jpeg);
            }
            return file;
        }

        public HouseData House(HouseDataType type, string title, params string[] photos)
        {
            HouseData data = new HouseData();
            data.DataType = type;
            data.Title = title;
            data.AreaName = "阳光花园";
            data.Wymc = "浦东";
            data.CommName = "张江";
            data.Address = "张江路1号";
            data.Price = type == HouseDataType.Sell ? 350 : 4500;
            data.BuildArea = 89.5f;
            data.HouseType.RoomCount = 2;
            data.HouseFloor.ProFloor = 3;
            data.HouseFloor.FloorNum = 6;
            foreach (string photo in photos)
            {
                HouseImage img = new HouseImage();
                img.LocalImage = photo;
                img.Title = "客厅";
                img.ImageType = HouseImageEnum.Show;
                data.Images.Add(img);
            }
            return data;
        }

        public void Dispose()
        {
            DbHelper.Close();
            HouseGlobal.CurrentUser = null;
        }
    }
}
