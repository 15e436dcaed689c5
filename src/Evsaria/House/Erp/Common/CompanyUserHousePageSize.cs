namespace Evsaria.House.Erp.Common
{
    /// <summary>
    /// 列表每页显示的条数
    /// </summary>
    public static class CompanyUserHousePageSize
    {
        public static int PageSize = 20;
    }
}
