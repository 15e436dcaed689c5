/*
 * Strips contact details from text, removing 微信 mentions first and then phone-number patterns.
 * ClearMobile also deletes img tags unless a particular CDN host appears in the text, and rewrites
 * some image URLs to protocol-relative form.
 */
using System;
using System.Text.RegularExpressions;

namespace HouseClient
{
    public class TextFiltering
    {
        public static string ClearContactWay(string str)
        {
            // 微信
            str = ClearWx(str);

            // 手机
            str = ClearMobile(str);

            return str;
        }

        public static string ClearMobile(string str)
        {
            Regex re = null;
            try
            {
                if (str.IndexOf("58cdn.com", StringComparison.InvariantCultureIgnoreCase) == -1)
                {
                    re = new Regex(@"<img\b[^>]*?\bsrc[\s]*=[\s]*[""']?[\s]*(?<imgUrl>[^""'>]*)[^>]*?/?[\s]*>", RegexOptions.IgnoreCase);
                    str = re.Replace(str, string.Empty);
                }
            }
            catch
            {
            }

            str = Regex.Replace(str, "\"about://img.", "\"//img.", RegexOptions.IgnoreCase);
            str = Regex.Replace(str, "\"http://img.58", "\"//img.58", RegexOptions.IgnoreCase);

            // Patterns run from specific to general; the last removes any 11-digit run, including
            // 11-digit slices of longer digit runs.
            re = new Regex(@"(\d{3}\-\d{4}\-\d{4})");
            str = re.Replace(str, string.Empty);

            re = new Regex(@"(\d{3}\-\d{3}\-\d{5})");
            str = re.Replace(str, string.Empty);

            re = new Regex(@"(\d{3}\-\d{3}\-\d{5})");
            str = re.Replace(str, string.Empty);

            re = new Regex(@"\d{3,4}\-\d{7,8}");
            str = re.Replace(str, string.Empty);

            re = new Regex(@"\d{11,11}");
            str = re.Replace(str, string.Empty);

            return str;
        }


        protected static string ClearWx(string content)
        {
            // Matches 微信 with an optional 号, up to three separators and up to 20 word characters,
            // dashes or spaces. Any bare 微信 left over is removed, and \x01 becomes a space.
            Regex re = new Regex(@"微信[号]{0,1}[\-：: —\.]{0,3}[\w\-— ]{1,20}");
            content = re.Replace(content, string.Empty);
            content = content.Replace("微信", string.Empty);
            content = content.Replace('\x01',' ');
            return content;
        }

    }
}
