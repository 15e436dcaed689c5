using System;
using System.IO;
using Xunit;

namespace HouseClient.Tests.Main
{
    public class MpegHelperTests
    {
        [Fact]
        public void VideoIsSplitIntoFramesAndItsSoundTakenOutThroughFfmpeg()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mpegtest" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string mp4 = Path.Combine(dir, "a.mp4");
                MpegHelper.ff.Invoke("-f lavfi -i testsrc=duration=1:size=64x48:rate=5 -f lavfi -i sine=duration=1 -shortest -y \"" + mp4 + "\"");
                MpegHelper.Mp4ToPng(mp4, Path.Combine(dir, "%d.bmp"));
                Assert.True(Directory.GetFiles(dir, "*.bmp").Length >= 4);
                string aac = Path.Combine(dir, "a.aac");
                MpegHelper.Mp4ToAac(mp4, aac);
                Assert.True(new FileInfo(aac).Length > 0);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
