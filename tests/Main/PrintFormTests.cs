using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HouseClientHelper.Ui;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The house flyer (打印房源单): drawn from a house and saved to a picture file; the contact
    /// (QR code) option only for a VIP whose date has not passed.
    /// </summary>
    public class PrintFormTests
    {
        [Fact]
        public void AFlyerOfAHouseIsSavedToAPictureFileWithTheContactCodeForAVip()
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseGlobal.CurrentUser.PostVipDate = DateTime.Now.AddDays(30);
                HouseData house = user.House(HouseDataType.Sell, "阳光花园精装两房", user.Photo(Color.Blue));
                house.HouseOri = "南";
                house.FitmentType = "精装修";
                HouseDbHelper.SaveHouseData(house);
                string plain = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
                string contact = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
                try
                {
                    using (PrintForm form = new PrintForm())
                    {
                        form.BindData(house);
                        PictureBox pic = (PictureBox)form.Controls.Find("pbPic", true)[0];
                        CheckBox conect = (CheckBox)form.Controls.Find("cbConect", true)[0];
                        conect.Checked = false;
                        ImageDeal.SaveQuality(pic.Image, plain, 90);
                        conect.Checked = true;
                        ImageDeal.SaveQuality(pic.Image, contact, 90);
                    }
                    using (Bitmap flyer = new Bitmap(plain))
                    {
                        Assert.Equal(2479, flyer.Width);
                        Assert.Equal(3508, flyer.Height);
                    }
                    // The contact QR code sits left of the title.
                    Assert.Equal(0, DarkPixels(plain, 0, 600, 700, 700));
                    Assert.True(DarkPixels(contact, 0, 600, 700, 700) > 1000);
                }
                finally
                {
                    File.Delete(plain);
                    File.Delete(contact);
                }
            }
        }

        private static int DarkPixels(string file, int x0, int y0, int w, int h)
        {
            int n = 0;
            using (Bitmap bmp = new Bitmap(file))
            {
                for (int y = y0; y < y0 + h && y < bmp.Height; y += 7)
                {
                    for (int x = x0; x < x0 + w && x < bmp.Width; x += 7)
                    {
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.2f)
                        {
                            n++;
                        }
                    }
                }
            }
            return n;
        }

        [Theory]
        [InlineData(-1, false)]
        [InlineData(30, true)]
        public void TheContactOptionNeedsAVipDateNotPast(int vipDays, bool enabled)
        {
            using (DbTestUser user = new DbTestUser())
            {
                HouseGlobal.CurrentUser.PostVipDate = DateTime.Now.AddDays(vipDays);
                using (PrintForm form = new PrintForm())
                {
                    Assert.Equal(enabled, form.Controls.Find("cbConect", true)[0].Enabled);
                }
            }
        }
    }
}
