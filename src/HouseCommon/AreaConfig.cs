/*
 * Thin static wrappers over CityManager.Instance that look up a city's province and list the text
 * of the city's child areas.
 */
using System.Collections.Generic;

namespace HouseCommon
{
    public class AreaConfig
    {
        public static string GetProvince(string city)
        {
            return CityManager.Instance.GetProvinceByCity(city);
        }

        /// <summary>
        /// Returns null for an unknown city, an empty array when it has no children, and otherwise
        /// each child's Text in list order.
        /// </summary>
        public static string[] GetAreaList(string city)
        {
            CityManager.Instance.Initial();

            var item = CityManager.Instance.GetCityItem(city);
            if (item != null)
            {
                List<string> list = new List<string>(20);

                if (item.ChildList != null)
                {
                    foreach (var child in item.ChildList)
                    {
                        list.Add(child.Text);
                    }
                }
                return list.ToArray();
            }
            return null;

        }
    }
}
