/*
 * Enumerations for ascending or descending order and for the kinds of data column.
 */
using System;

namespace HouseClient
{
    public enum OrderType
    {
        Asc,
        Desc,
    }

    /// <summary>
    /// 数据列的类型
    /// </summary>
    public enum HouseColumnType
    {
        String,
        Image,
        ComboBox,
        Link
    }
}
