/*
 * Declares two enums: which time field to sort rented houses by, and whether that sort runs
 * ascending or descending.
 */
using HouseClient.HouseManage.Rented;
using System.Windows.Forms;
using Gipmis.Client.Controls;
using System.Data.SQLite;

namespace HouseClient.HouseManage.HasRentedHouse
{
    public enum OrderByEnum
    {
        AddTime,
        RentTime,
        MaturityTime
    }

        /// <summary>
        /// 升序或降序
        /// </summary>
    public enum AscOrDescEnum
    {
        Asc,
        Desc
    }

}
