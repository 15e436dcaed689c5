using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HouseClientHelper;
using Xunit;

namespace HouseClient.Tests.Main
{
    /// <summary>
    /// The watermark: the user's items are drawn on photos of 400*300 and more; a locked item (the
    /// contact phone) stays locked until 16 days after registration.
    /// </summary>
    public class WaterSettingTests
    {
        private const string WaterXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><water>"
            + "<item type=\"background\" color=\"000000\" dock=\"bottom\" alpha=\"100\" left=\"0\" top=\"260\" width=\"-1\" height=\"40\" />"
            + "<item type=\"text\" text=\"[电话]\" color=\"FFFFFF\" fontsize=\"14\" left=\"10\" top=\"268\" readonly=\"1\" />"
            + "</water>";

        private static void WriteWater()
        {
            File.WriteAllText(WaterSetting.Instance.WaterPath, WaterXml);
            WaterSetting.Instance.Reload();
        }

        [Theory]
        [InlineData(3, true)]
        [InlineData(20, false)]
        public void ThePhoneItemIsLockedUntilSixteenDaysAfterRegistration(int registeredDaysAgo, bool locked)
        {
            using (DbTestUser user = new DbTestUser(DateTime.Now.AddDays(-registeredDaysAgo)))
            {
                HouseGlobal.En = 0;
                HouseGlobal.Et = string.Empty;
                WriteWater();
                using (WaterForm form = new WaterForm())
                {
                    List<WaterItem> items = WaterSetting.Instance.MySetting;
                    WaterTextItem phone = items[1] as WaterTextItem;
                    Assert.Equal("13800001111", phone.Text);
                    Assert.Equal(locked, phone.IsReadOnly);
                }
            }
        }

        [Fact]
        public void AClickOnAnItemWithoutMovingLeavesItInPlace()
        {
            using (DbTestUser user = new DbTestUser())
            {
                WriteWater();
                using (WaterForm form = new WaterForm())
                {
                    WaterItem phone = WaterSetting.Instance.MySetting[1];
                    Control label = null;
                    foreach (Control c in form.Controls.Find("pnlDesk", true)[0].Controls)
                    {
                        if (c.Tag == phone)
                        {
                            label = c;
                        }
                    }
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                    foreach (string name in new string[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
                    {
                        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(label, new object[] { click });
                    }
                    Assert.Equal(268, phone.Top);
                }
            }
        }

        [Fact]
        public void AfterTheSelectedBandIsDeletedTheDockButtonsChangeNothing()
        {
            using (DbTestUser user = new DbTestUser())
            {
                WriteWater();
                using (WaterForm form = new WaterForm())
                {
                    WaterItem band = WaterSetting.Instance.MySetting[0];
                    Control panel = null;
                    foreach (Control c in form.Controls.Find("pnlDesk", true)[0].Controls)
                    {
                        if (c.Tag == band)
                        {
                            panel = c;
                        }
                    }
                    MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                    foreach (string name in new string[] { "OnMouseDown", "OnMouseUp" })
                    {
                        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { click });
                    }
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Controls.Find("btnDelete", true)[0], new object[] { EventArgs.Empty });
                    foreach (Control dock in form.Controls.Find("pnlDock", true)[0].Controls)
                    {
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dock, new object[] { EventArgs.Empty });
                    }
                    Assert.DoesNotContain(band, WaterSetting.Instance.MySetting);
                }
            }
        }

        [Theory]
        [InlineData(500, 400, true)]
        [InlineData(300, 200, false)]
        public void OnlyPhotosOfAtLeast400By300AreMarked(int width, int height, bool marked)
        {
            using (DbTestUser user = new DbTestUser())
            {
                WriteWater();
                using (Bitmap photo = new Bitmap(width, height))
                {
                    using (Graphics g = Graphics.FromImage(photo))
                    {
                        g.Clear(Color.White);
                    }
                    Bitmap result = (Bitmap)WaterSetting.Instance.DrawImage(photo);
                    Color bottomLeft = result.GetPixel(2, height - 2);
                    Assert.Equal(marked, bottomLeft.R < 50);
                    Assert.Equal(Color.White.ToArgb(), result.GetPixel(2, 2).ToArgb());
                }
            }
        }

        [Fact]
        public void AnItemLabelWithTextButNoFontYetPaintsWithoutError()
        {
            // The designer's default: the text is set and no font has been given yet.
            using (HouseClientUIControls.HouseLabel label = new HouseClientUIControls.HouseLabel())
            using (Bitmap bitmap = new Bitmap(100, 30))
            {
                label.Size = new Size(100, 30);
                label.Text = "[电话]";
                label.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 30));
            }
        }
    }
}
