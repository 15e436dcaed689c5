/*
 * Maps a house status to its display font color.
 */
using System.Drawing;
using Evsaria.House.Erp.Common;

namespace PridaRel.Entity.House
{
    public class HouseStatusFontColor
    {
        /// <summary>
        /// Valid is green, either deal status is blue, Invalid is red, and every other status value
        /// is orange.
        /// </summary>
        public static Color Get(HouseStatusEnum s)
        {
            if (s == HouseStatusEnum.Valid)
            {
                return Color.Green;
            }
            else if (s == HouseStatusEnum.InternalDeal || s == HouseStatusEnum.OutsideDeals)
            {
                return Color.Blue;
            }
            else if (s == HouseStatusEnum.Invalid)
            {
                return Color.Red;
            }
            else
            {
                return Color.Orange;
            }
        }
    }
}
