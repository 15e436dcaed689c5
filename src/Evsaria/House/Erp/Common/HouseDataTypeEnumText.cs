/*
 * Maps a HouseDataType to its Chinese display label for rent, sale, or both.
 */
using HouseClient;


namespace Evsaria.House.Erp.Common
{
    public class HouseDataTypeEnumText
    {
        public static string GetText(HouseDataType dataType)
        {
            string s = string.Empty;
            switch (dataType)
            {
                case HouseDataType.Rent :
                    s = "出租";
                    break;
                case HouseDataType.Sale:
                    s = "出售";
                    break;
                case HouseDataType.SaleAndRent  :
                    s = "租售";
                    break;                    
            }
            // Any other value, including an undefined cast, yields an empty string.
            return s;
        }
    }
}
