using System;
using System.Security.Cryptography;
using System.Text;

namespace HouseClient
{
    /// <summary>
    /// Text ciphered with AES-256 (CBC, PKCS7) under a pass phrase, as Base64: the key is the
    /// SHA-256 of the phrase, the IV the MD5 of it.
    /// </summary>
    public class AESHelper
    {
        public static string Encode(string text, string key)
        {
            using (ICryptoTransform transform = Create(key).CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static string Decode(string text, string key)
        {
            using (ICryptoTransform transform = Create(key).CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes Create(string key)
        {
            byte[] phrase = Encoding.UTF8.GetBytes(key);
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = SHA256.Create().ComputeHash(phrase);
            aes.IV = MD5.Create().ComputeHash(phrase);
            return aes;
        }
    }
}
