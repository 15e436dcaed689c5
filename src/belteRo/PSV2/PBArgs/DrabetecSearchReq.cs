/*
 * Plain request objects for a search: a string C plus an ObletixSearchArg holding paging, city,
 * price and area ranges, room, floor and fitment options, and text filters.
 */
namespace belteRo.PSV2.PBArgs {
    public class DrabetecSearchReq {
        public string C;
        /// <summary>
        /// Initialized inline, so a newly built request never has a null Arg.
        /// </summary>
        public ObletixSearchArg Arg = new ObletixSearchArg();
    }

    public class ObletixSearchArg {
        /// <summary>
        /// Numeric fields start at 0 and strings at null. The consumer decides what those defaults
        /// mean.
        /// </summary>
        public int PageIndex = 0;
        public int PageSize = 0;
        public string City = null;
        public int SpiderType = 0;
        public string Wymc = null;
        public string Common = null;
        public int Price_B = 0;
        public int Price_E = 0;
        public int BuileArea_B = 0;
        public int BuileArea_E = 0;
        public int SubType = 0;
        public int Room = 0;
        public string RoomOper = null;
        public int Floor = 0;
        public string FloormOper = null;
        public int Fitment = 0;
        public string WebsiteKey = null;
        public int Year = 0;
        public string Keyword = null;
    }
}
