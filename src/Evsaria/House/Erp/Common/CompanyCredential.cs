/*
 * Packs a company id and a user id into an AES-encrypted, URL-encoded token. It also reads the two
 * ids back out of a decrypted token by cutting out the text between each key marker and the next
 * "&".
 */
using HouseClient;
using HouseClient.WebInfoExtracter;
using System.Web;

namespace Evsaria.House.Erp.Common
{
    public class CompanyCredential
    {
        public static string Encode(int companyId, int userId)
        {
            // Each pair ends with "&", including the last one, so both values are followed by the
            // end marker that TryDecode passes when cutting them out.
            string text = string.Format("companyId={0}&userId={1}&", companyId, userId);
            text = AESHelper.Encode(text, "YOUR_CREDENTIAL_KEY");
            text = HttpUtility.UrlEncode(text);
            return text;
        }
        /// <summary>
        /// Returns false on null or empty input, when either marker is missing, or when either
        /// value is not an integer. For example, a decrypted "companyId=5&amp;userId=7&amp;" yields
        /// 5 and 7.
        /// </summary>
        public static bool TryDecode(string c, out int companyId, out int userId)
        {
            bool r = false;
            companyId = 0;
            userId = 0;
            if (!string.IsNullOrEmpty(c))
            {
                c = AESHelper.Decode(c, "YOUR_CREDENTIAL_KEY");

                string s_c = string.Empty;
                string s_u = string.Empty;
                if (CrawlHelper.TrySubString1(c, "companyId=", "&", ref s_c) && CrawlHelper.TrySubString1(c, "userId=", "&", ref s_u))
                {
                    if (int.TryParse(s_c, out companyId) && int.TryParse(s_u, out userId))
                    {
                        r = true;
                    }
                }
            }
            return r;
        }
    }
}
