namespace HouseClient
{
    /// <summary>
    /// 学区中的一所学校（0 小学，1 中学）。
    /// </summary>
    public class SchoolInfo
    {
        public string Name;
        public int Type;
    }
}
