/*
 * Routes saving and searching of house follow-up records by the current user's save mode. In DB
 * mode both calls go through DravoRa.CouldHelper; any other mode uses the local HouseDbHelper.
 */
using HouseCommon;
using HouseClientActions;

namespace HouseClient
{
    /// <summary>
    /// 房源
    /// </summary>
    public class HouseFollowUpM
    {
        /// <summary>
        /// 保存 房源跟进信息
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static HouseFollowUpAddResult SaveHouseFollowUp(HouseFollowUpAddArgs args)
        {
            var result = new HouseFollowUpAddResult();
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.DB)//云数据库的要走云服务的保存方式，避免账号共享过多，导致自动号码断层，使得服务器的计数器没有跟上，无法返回新号
            {
                // The result built above is discarded, so the caller gets exactly what the cloud
                // call returns, including its Code.
                result = DravoRa.CouldHelper.SaveHouseFollowUp(args);
            }
            else
            {
                // The local path passes only args.HouseFollowUp, not the whole args object.
                HouseDbHelper.SaveHouseFollowUp(args.HouseFollowUp);
                // Code 200 is set only once the local save has returned without throwing.
                result.Code = 200;
            }
            return result;
        }
 

        /// <summary>
        /// 搜索 跟进记录
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static HouseFollowUpSearchResult GetHouseFollowUpList(HouseFollowUpSearchArgs args)
        {
            // Each branch overwrites this instance, so the caller sees whatever the chosen helper
            // returns.
            HouseFollowUpSearchResult result = new HouseFollowUpSearchResult();
            if (HouseGlobal.CurrentUser.SaveModel == HouseSaveMode.DB)//云数据库的要走云服务的查询方式
            {
                result = DravoRa.CouldHelper.GetHouseFollowUpList(args);
            }
            else
            {
                result = HouseDbHelper.GetHouseFollowUpList(args);
            }
            
            return result;
        }
     
 
    }
}
