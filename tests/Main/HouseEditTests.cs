using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HouseCommon;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The house editor (新增、修改房源): a house typed into the form is kept by OK; an existing
    /// house is bound, changed and kept with its photos.
    /// </summary>
    public class HouseEditTests
    {
        private static void EnsureCityConfig()
        {
            string path = Path.Combine(CityManager.ZalvavanPath, "cityconfig.xml");
            if (!File.Exists(path))
            {
                File.WriteAllText(path, "<root><music><i t=\"轻音乐\" url=\"http://127.0.0.1:1/a.mp3\" /></music></root>");
            }
        }

        private static void Type(Form form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        private static void Choose(Form form, string name)
        {
            ((ComboBox)form.Controls.Find(name, true)[0]).SelectedIndex = 0;
        }

        private static void Ok(Form form)
        {
            ((Button)form.Controls.Find("btnOK", true)[0]).PerformClick();
        }

        private static Control Editor(Form form)
        {
            Control[] html = form.Controls.Find("htmlEditor1", true);
            return html.Length > 0 ? html[0] : form.Controls.Find("textEditor", true)[0];
        }

        [Fact]
        public void ANewSaleHouseTypedIntoTheFormIsKeptByOk()
        {
            using (DbTestUser user = new DbTestUser())
            {
                EnsureCityConfig();
                using (HouseEdit edit = new HouseEdit())
                {
                    edit.Show();
                    Type(edit, "txtWymc", "浦东");
                    Type(edit, "txtCommonName", "张江");
                    Type(edit, "txtcommName", "阳光花园");
                    Type(edit, "txtprice", "350");
                    Type(edit, "txtHouseAge", "2008");
                    Type(edit, "txtbuildArea", "89");
                    Type(edit, "txtroomNum", "2");
                    Type(edit, "txthallNum", "1");
                    Type(edit, "txttoiletNum", "1");
                    Type(edit, "txtProFloor", "3");
                    Type(edit, "txtFloorNum", "6");
                    Choose(edit, "cbofitmentType");
                    Choose(edit, "cbBuildType");
                    Choose(edit, "cboPrivilege");
                    Type(edit, "txtProName", "阳光花园精装两房南北通透");
                    Editor(edit).Text = "阳光花园精装两房，南北通透，采光好，近地铁，业主诚心出售，看房方便。";
                    Ok(edit);
                    Assert.True(edit.IsSave);
                    HouseData data = edit.CurrentData;
                    Assert.Equal(HouseDataType.Sell, data.DataType);
                    Assert.Equal("阳光花园", data.AreaName);
                    Assert.Equal(350f, data.Price);
                    Assert.Equal(2, data.HouseType.RoomCount);
                    Assert.Equal(6, data.HouseFloor.FloorNum);
                    Assert.Equal("阳光花园精装两房南北通透", data.Title);

                    int id = HouseDbHelper.SaveHouseData(data);
                    Assert.Equal("阳光花园", HouseDbHelper.GetHouseData(id).AreaName);
                }
            }
        }

        [Fact]
        public void AnEditedHouseKeepsItsPhotosAndTakesTheNewPrice()
        {
            using (DbTestUser user = new DbTestUser())
            {
                EnsureCityConfig();
                HouseData house = user.House(HouseDataType.Rent, "阳光花园整租两房拎包入住", user.Photo(Color.Red));
                house.Content = "阳光花园整租两房，家电齐全，拎包入住，近地铁，看房方便，欢迎来电。";
                house.HouseAge = 2008;
                house.FitmentType = "精装修";
                house.BuildType = "多层";
                house.Privilege = "商品房";
                house.CheckCompany = "|1|%|1|3|0";
                house.RentData.RentType = RentType.All;
                int id = HouseDbHelper.SaveHouseData(house);
                HouseData saved = HouseDbHelper.GetHouseData(id);
                using (HouseEdit edit = new HouseEdit())
                {
                    edit.BindHouseData(saved);
                    edit.Show();
                    Choose(edit, "cbBuildType");
                    Choose(edit, "cboPrivilege");
                    Type(edit, "txtprice", "4800");
                    Ok(edit);
                    Assert.True(edit.IsSave);
                    Assert.Equal(id, edit.CurrentData.DbId);
                    HouseDbHelper.SaveHouseData(edit.CurrentData);
                }
                HouseData back = HouseDbHelper.GetHouseData(id);
                Assert.Equal(4800f, back.Price);
                Assert.Equal(HouseDataType.Rent, back.DataType);
                Assert.Single(back.Images);
                Assert.True(File.Exists(back.Images[0].LocalImage));
            }
        }
    }
}
