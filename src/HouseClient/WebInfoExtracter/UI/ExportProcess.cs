/*
 * Holds export progress: a count that starts at zero and a list of RemindHouseInfo that starts
 * empty.
 */
using System.Collections.Generic;
using HouseClient;
using HouseCommon;
using HouseClient.WebInfoExtracter.UI;

namespace HouseClient.WebInfoExtracter.UI
{
    /// <summary>
    /// 导出进度
    /// </summary>
    public class ExportProcess
    {
        public int OverCount;//r处理截止  
        public List<RemindHouseInfo> RemindHouseInfoList;

        public ExportProcess()
        {
            OverCount = 0;
            RemindHouseInfoList = new List<RemindHouseInfo>();
        }
    }
}
