using System.Globalization;
using System.Numerics;
using System.Text;

namespace HouseClient
{
    /// <summary>
    /// 网页 RSA.js（RSAKeyPair + encryptedString）同样的加密：不填充，按模数的 16 位字数分块，
    /// 每块的字符低位在前，密文为各块的十六进制（每 16 位 4 个字符），以空格相连。
    /// </summary>
    public static class RsaUtils
    {
        /// <summary>
        /// 用十六进制的公钥指数 exponent 和模数 modulus 加密 text；maxDigits 是网页 setMaxDigits 的值（只决定大数的容量，不影响结果）。
        /// </summary>
        public static string EncryptString(string text, string exponent, string modulus, int maxDigits)
        {
            BigInteger e = ParseHex(exponent);
            BigInteger m = ParseHex(modulus);
            int digits = 0;
            for (BigInteger v = m; v > 0; v >>= 16)
            {
                digits++;
            }
            int chunkSize = 2 * (digits - 1);
            if (chunkSize <= 0)
            {
                return string.Empty;
            }
            int length = text.Length;
            while (length % chunkSize != 0)
            {
                length++;
            }
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < length; i += chunkSize)
            {
                BigInteger block = BigInteger.Zero;
                for (int k = chunkSize - 1; k >= 0; k--)
                {
                    int c = i + k < text.Length ? text[i + k] : 0;
                    block = (block << 8) + c;
                }
                BigInteger crypt = BigInteger.ModPow(block, e, m);
                if (result.Length > 0)
                {
                    result.Append(' ');
                }
                result.Append(ToHex(crypt));
            }
            return result.ToString();
        }

        private static BigInteger ParseHex(string hex)
        {
            return BigInteger.Parse("0" + hex.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        private static string ToHex(BigInteger value)
        {
            StringBuilder sb = new StringBuilder();
            do
            {
                sb.Insert(0, ((int)(value & 0xFFFF)).ToString("x4"));
                value >>= 16;
            }
            while (value > 0);
            return sb.ToString();
        }
    }
}
