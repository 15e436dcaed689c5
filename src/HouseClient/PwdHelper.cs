/*
 * Shifts each password character by the code of the user name character at the same position,
 * cycling through the name, while Unche subtracts the same codes, so Unche(Encrypt(p, u), u)
 * returns p.
 */
namespace HouseClient
{
    class PwdHelper
    {
        public static string Encrypt(string pwd, string userName)
        {
            int userLength = userName.Length;
            int n = 0;
            string str = string.Empty;
            char c;
            foreach (var item in pwd)
            {
                c = item;
                // The user name must be non-empty whenever pwd is non-empty, because the position
                // is taken modulo its length.
                str += (char)(c + userName[n % userLength]);
                n++;
            }
            return str;
        }

        public static string Unche(string pwd, string userName)
        {
            int userLength = userName.Length;
            int n = 0;
            string str = string.Empty;
            char c;
            foreach (var item in pwd)
            {
                c = item;
                str += (char)(c - userName[n % userLength]);
                n++;
            }
            return str;
        }
    }
}
