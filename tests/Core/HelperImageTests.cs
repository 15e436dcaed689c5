using System.Drawing;
using System.IO;
using Xunit;

namespace HouseClient.Tests.Core
{
    /// <summary>
    /// Pixel work on logo masks (ZPoint over Bitmap0) and the image loading and fitting that the
    /// house editor does before it saves photos.
    /// </summary>
    public class HelperImageTests
    {
        [Fact]
        public void RepairColorWritesTheBlendOfTwoPointsBackIntoTheBitmap()
        {
            Bitmap bitmap = new Bitmap(5, 3);
            bitmap.SetPixel(1, 2, Color.FromArgb(0, 0, 0));
            bitmap.SetPixel(3, 2, Color.FromArgb(200, 100, 50));
            Bitmap0 bit = new Bitmap0(bitmap);

            new ZPoint(2, 2, 1, 2, 3, 2).RepairColor(bit, 0, 0);
            Bitmap result = (Bitmap)bit;

            Assert.Equal(Color.FromArgb(100, 50, 25).ToArgb(), result.GetPixel(2, 2).ToArgb());
            Assert.Equal(0, bit.Sum(1, 2));
            Assert.Equal(350, bit.Sum(3, 2));
        }

        [Fact]
        public void AnUnreadableFileGivesNoImageAndALargePhotoIsFittedKeepingItsShape()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hc-image-test");
            Directory.CreateDirectory(dir);
            string bad = Path.Combine(dir, "bad.jpg");
            File.WriteAllText(bad, "not an image");
            string photo = Path.Combine(dir, "photo.jpg");
            using (Bitmap big = new Bitmap(3000, 1500))
            {
                ImageDeal.SaveQuality(big, photo, 80);
            }

            Assert.Null(ImageDeal.GetImageFromFile(bad));
            Assert.Null(ImageDeal.GetImageFromFile(Path.Combine(dir, "missing.jpg")));
            Image loaded = ImageDeal.GetImageFromFile(photo);
            Image fitted = ImageDeal.ScaleCutEx(loaded, 2400, 2000);

            Assert.Equal(new Size(2400, 1200), fitted.Size);
            Assert.Equal(new Size(120, 60), ImageDeal.ScaleFixWidth(loaded, 120).Size);
        }
    }
}
