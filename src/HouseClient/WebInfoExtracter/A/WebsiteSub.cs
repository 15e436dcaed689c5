using System.Collections.Generic;

namespace HouseClient.WebInfoExtracter.A
{
    /// <summary>
    /// 网站下按物业类型分的子站点，及其提供的采集类型（出租、出售、求租、求购）。
    /// </summary>
    public class WebsiteSub
    {
        public string SubKey;

        public HouseDataSubType SubType;

        public List<SpiderType> SpiderTypeList = new List<SpiderType>();

        public bool HasType(SpiderType spiderType)
        {
            return SpiderTypeList.Contains(spiderType);
        }
    }
}
