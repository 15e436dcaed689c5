/*
 * Maps a private or public listing status to its Chinese display label and returns an empty string
 * for any other value.
 */
namespace Evsaria.House.Erp.Common
{
    public class PubPrivStatusEnumHelper
    {
        public static string GetText(PubPrivStatusEnum status)
        {
            switch (status)
            {
                case PubPrivStatusEnum.Private:
                    return "私盘";
                case PubPrivStatusEnum.Public:
                    return "公盘";
                default:
                    return string.Empty;
            }
        }
    }
}
