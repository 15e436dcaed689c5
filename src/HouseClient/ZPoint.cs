/*
 * Packs six 16-bit values (a target point and two reference points) to and from a 12-byte
 * little-endian record, and recolors a target pixel by blending the colors of its two reference
 * pixels.
 */
using System.Drawing;
namespace HouseClient
{
    public class ZPoint
    {
        public int[] ar = new int[6];

        public ZPoint(byte[] b, int star)
        {
            // Each value takes two bytes, low byte first; bytes 0x34, 0x12 give 0x34 + 0x12*256 =
            // 4660.
            for (int c = 0; c < 6; c++) ar[c] = b[star + c + c] + b[star + c + c + 1] * 256;
		}
		public ZPoint(int x,int y,int x1,int y1,int x2,int y2)
		{
            ar[0] = x;
            ar[1] = y;
            ar[2] = x1;
            ar[3] = y1;
            ar[4] = x2;
            ar[5] = y2;
		}
        public byte[] ToArray()
        {
            byte[] b = new byte[12];
            for (int c = 0; c < 6; c++)
            {
                // Mirrors the byte order used by the byte-array constructor, so values from 0 to
                // 65535 round-trip unchanged.
                b[c + c] = (byte)(ar[c] % 256);
                b[c + c + 1] = (byte)(ar[c] / 256);
            }
            return b;
        }
        public void RepairColor(Bitmap0 bit,int offsetX, int offsetY)
        {
            Color c1 = bit[offsetX + ar[2], offsetY + ar[3]];//第一个点
            Color c2 = bit[offsetX + ar[4], offsetY + ar[5]];//第二个点
            // The ratio places the target between the references by their x+y sums; sums 10, 20
            // and 30 give 0.5, an even blend.
            float bl = (float)(ar[0] + ar[1] - ar[2] - ar[3]) / (float)(ar[4] + ar[5] - ar[2] - ar[3]);
            Color c = Color.FromArgb((int)(c1.R + (c2.R - c1.R) * bl), (int)(c1.G + (c2.G - c1.G) * bl), (int)(c1.B + (c2.B - c1.B) * bl));
            bit[offsetX + ar[0], offsetY + ar[1]] = c;
        }
    }
}
