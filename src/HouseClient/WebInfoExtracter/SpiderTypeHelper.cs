namespace HouseClient.WebInfoExtracter
{
    /// <summary>
    /// 采集类型的中文名称。
    /// </summary>
    public static class SpiderTypeHelper
    {
        public static string GetText(SpiderType spiderType)
        {
            switch (spiderType)
            {
                case SpiderType.Rent:
                    return "出租";
                case SpiderType.Sell:
                    return "出售";
                case SpiderType.WantedRent:
                    return "求租";
                case SpiderType.WantedBuy:
                    return "求购";
                default:
                    return spiderType.ToString();
            }
        }
    }
}
