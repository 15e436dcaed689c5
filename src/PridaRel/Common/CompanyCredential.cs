/*
 * Packs a company id and a user id into a string by formatting them as query-style pairs,
 * encrypting with AESHelper under a fixed key and URL-encoding the result; TryDecode decrypts and
 * parses the two ids back out.
 */
using HouseClient;
using System.Web;

namespace PridaRel.Common
{
    public class CompanyCredential
    {
        public static string Encode(int companyId, int userId)
        {
            // The trailing '&' gives userId a closing delimiter that TryDecode cuts its value
            // against: 5 and 7 give "companyId=5&userId=7&".
            string str = string.Format("companyId={0}&userId={1}&", companyId, userId);
            str = HouseClient.AESHelper.Encode(str, "YOUR_CREDENTIAL_KEY");
            str = HttpUtility.UrlEncode(str);
            return str;
        }
        public static bool TryDecode(string credential, out int companyId, out int userId)
        {
            bool flag = false;
            companyId = 0;
            userId = 0;
            if (!string.IsNullOrEmpty(credential))
            {
                credential = HouseClient.AESHelper.Decode(credential, "YOUR_CREDENTIAL_KEY");
                string tmpC = string.Empty;
                string tmpU = string.Empty;
                if (CrawlHelper.TrySubString1(credential, "companyId=", "&", ref tmpC)
                    && CrawlHelper.TrySubString1(credential, "userId=", "&", ref tmpU))
                {
                    // An out id can hold a parsed value even when the result is false, e.g. when
                    // companyId parses and userId does not, so callers should go by the return
                    // value.
                    if (int.TryParse(tmpC, out companyId) && int.TryParse(tmpU, out userId))
                    {
                        flag = true;
                    }
                }
            }
            return flag;
        }
    }
}
