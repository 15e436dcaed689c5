using System.Collections.Generic;

namespace HouseCommon
{
    /// <summary>
    /// 省、城市或区域
    /// </summary>
    public class CityItem
    {
        public string Text;
        /// <summary>
        /// 全拼
        /// </summary>
        public string Pingyin;
        /// <summary>
        /// 拼音首字母
        /// </summary>
        public string PyHead;
        public CityItem Parent;
        public List<CityItem> ChildList;
    }
}
